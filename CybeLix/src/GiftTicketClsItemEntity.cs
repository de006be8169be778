namespace CybeLix
{
    /// <summary>
    /// Returned by GiftTicketClient.GetGiftTicketClsItemEntity; nothing reads its members.
    /// </summary>
    public class GiftTicketClsItemEntity
    {
    }
}
