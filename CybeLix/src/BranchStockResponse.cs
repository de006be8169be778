namespace CybeLix
{
    /// <summary>
    /// Returned by ItemClient.GetBranchStockNumTable; nothing reads its members.
    /// </summary>
    public class BranchStockResponse
    {
    }
}
