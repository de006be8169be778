namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.IntegralIncreaseOrDecrease; nothing reads its members.
    /// </summary>
    public class IntegralIncreaseOrDecreaseRequest
    {
    }
}
