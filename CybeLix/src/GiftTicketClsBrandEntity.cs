namespace CybeLix
{
    /// <summary>
    /// Returned by GiftTicketClient.GetGiftTicketClsBrandEntity; nothing reads its members.
    /// </summary>
    public class GiftTicketClsBrandEntity
    {
    }
}
