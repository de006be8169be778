namespace CybeLix
{
    /// <summary>
    /// Returned by PromotionClient.GetGiftTicketCancel and others; nothing reads its members.
    /// </summary>
    public class GiftTicketCancel
    {
    }
}
