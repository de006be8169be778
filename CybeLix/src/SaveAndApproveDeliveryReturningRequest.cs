namespace CybeLix
{
    /// <summary>
    /// Sent by SheetClient.SaveAndApproveDeliveryReturning; nothing reads its members.
    /// </summary>
    public class SaveAndApproveDeliveryReturningRequest
    {
    }
}
