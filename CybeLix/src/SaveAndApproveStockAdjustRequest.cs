namespace CybeLix
{
    /// <summary>
    /// Sent by SheetClient.SaveAndApproveStockAdjust; nothing reads its members.
    /// </summary>
    public class SaveAndApproveStockAdjustRequest
    {
    }
}
