namespace CybeLix
{
    /// <summary>
    /// Sent by SheetClient.ValidateCostPrice; nothing reads its members.
    /// </summary>
    public class BranchItemCost
    {
    }
}
