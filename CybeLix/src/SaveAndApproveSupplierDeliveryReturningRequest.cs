namespace CybeLix
{
    /// <summary>
    /// Sent by SheetClient.SaveAndApproveSupplierDeliveryReturning; nothing reads its members.
    /// </summary>
    public class SaveAndApproveSupplierDeliveryReturningRequest
    {
    }
}
