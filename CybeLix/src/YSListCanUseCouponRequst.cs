namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.ListCanUseCoupon; nothing reads its members.
    /// </summary>
    public class YSListCanUseCouponRequst
    {
    }
}
