namespace CybeLix
{
    /// <summary>
    /// Sent by RetailClient.UpdateOnDeliveryStatus; nothing reads its members.
    /// </summary>
    public class UpdateOnDeliveryStatusRequest
    {
    }
}
