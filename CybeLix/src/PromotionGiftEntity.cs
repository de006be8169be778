namespace CybeLix
{
    /// <summary>
    /// Sent by GiftTicketClient.SaveGiftTicketActivityEntry; nothing reads its members.
    /// </summary>
    public class PromotionGiftEntity
    {
    }
}
