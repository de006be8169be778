namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.IntegralReset; nothing reads its members.
    /// </summary>
    public class IntegralResetRequest
    {
    }
}
