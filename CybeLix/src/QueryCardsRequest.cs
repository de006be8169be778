namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.QueryCards; nothing reads its members.
    /// </summary>
    public class QueryCardsRequest
    {
    }
}
