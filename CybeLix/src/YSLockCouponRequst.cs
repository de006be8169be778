namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.LockCoupon; nothing reads its members.
    /// </summary>
    public class YSLockCouponRequst
    {
    }
}
