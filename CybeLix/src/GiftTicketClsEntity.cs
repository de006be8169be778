namespace CybeLix
{
    /// <summary>
    /// Returned by GiftTicketClient.GetGiftTicketClsEntityList; nothing reads its members.
    /// </summary>
    public class GiftTicketClsEntity
    {
    }
}
