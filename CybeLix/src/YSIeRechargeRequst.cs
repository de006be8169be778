namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.IeRecharge; nothing reads its members.
    /// </summary>
    public class YSIeRechargeRequst
    {
    }
}
