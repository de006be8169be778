namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.PreConsumeCoupon and others; nothing reads its members.
    /// </summary>
    public class YSConsumeCouponResult
    {
    }
}
