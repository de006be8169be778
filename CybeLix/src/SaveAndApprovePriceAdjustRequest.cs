namespace CybeLix
{
    /// <summary>
    /// Sent by SheetClient.SaveAndApprovePriceAdjust; nothing reads its members.
    /// </summary>
    public class SaveAndApprovePriceAdjustRequest
    {
    }
}
