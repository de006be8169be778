namespace CybeLix
{
    /// <summary>
    /// Sent by SheetClient.SaveAndApproveStockTaking; nothing reads its members.
    /// </summary>
    public class SaveAndApproveStockTakingRequest
    {
    }
}
