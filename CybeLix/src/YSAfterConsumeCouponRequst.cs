namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.AfterConsumeCoupon; nothing reads its members.
    /// </summary>
    public class YSAfterConsumeCouponRequst
    {
    }
}
