namespace CybeLix
{
    /// <summary>
    /// Returned by GiftTicketClient.YsConsumeTicket and others; nothing reads its members.
    /// </summary>
    public class YsConsume
    {
    }
}
