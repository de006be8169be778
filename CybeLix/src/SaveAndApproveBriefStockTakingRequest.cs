namespace CybeLix
{
    /// <summary>
    /// Sent by SheetClient.SaveAndApproveBriefStockTaking and others; nothing reads its members.
    /// </summary>
    public class SaveAndApproveBriefStockTakingRequest
    {
    }
}
