namespace CybeLix
{
    /// <summary>
    /// Returned by GiftTicketClient.GetGiftTicketClsItemClsEntity; nothing reads its members.
    /// </summary>
    public class GiftTicketClsItemClsEntity
    {
    }
}
