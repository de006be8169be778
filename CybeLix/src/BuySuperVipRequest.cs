namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.BuySuperVip; nothing reads its members.
    /// </summary>
    public class BuySuperVipRequest
    {
    }
}
