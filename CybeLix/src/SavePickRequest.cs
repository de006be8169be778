/*
 * Wraps a PickEntity batch with operator details. The BranchId here is separate from
 * PickEntity.BranchId.
 */
namespace CybeLix
{
    /// <summary>
    /// Body of ItemClient.SavePick.
    /// </summary>
    public class SavePickRequest
    {
        public PickEntity SavePickEntity { get; set; }
        public string OperId { get; set; }
        public string BranchId { get; set; }
        public string OperName { get; set; }
    }
}
