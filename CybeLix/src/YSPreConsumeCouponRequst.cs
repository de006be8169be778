namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.PreConsumeCoupon; nothing reads its members.
    /// </summary>
    public class YSPreConsumeCouponRequst
    {
    }
}
