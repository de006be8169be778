namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.QueryCards; nothing reads its members.
    /// </summary>
    public class QueryCardsResponsel
    {
    }
}
