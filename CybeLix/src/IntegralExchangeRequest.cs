namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.IntegralExchange; nothing reads its members.
    /// </summary>
    public class IntegralExchangeRequest
    {
    }
}
