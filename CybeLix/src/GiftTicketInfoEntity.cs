namespace CybeLix
{
    /// <summary>
    /// Returned by GiftTicketClient.GetGiftTicket; nothing reads its members.
    /// </summary>
    public class GiftTicketInfoEntity
    {
    }
}
