/*
 * Selects how picking is grouped: by branch, by item or by sheet.
 */
namespace TellaRel.Pick
{
    public enum PickTypeEnum
    {
        PickByBranch = 0,
        PickByItem = 1,
        PickBySheet = 2
    }
}
