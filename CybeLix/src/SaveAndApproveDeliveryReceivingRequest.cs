namespace CybeLix
{
    /// <summary>
    /// Sent by SheetClient.SaveAndApproveDeliveryReceiving; nothing reads its members.
    /// </summary>
    public class SaveAndApproveDeliveryReceivingRequest
    {
    }
}
