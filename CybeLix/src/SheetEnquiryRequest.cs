namespace CybeLix
{
    /// <summary>
    /// Sent by SheetClient.GetDeliveryAmtByList; nothing reads its members.
    /// </summary>
    public class SheetEnquiryRequest
    {
    }
}
