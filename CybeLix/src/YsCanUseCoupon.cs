namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.ListCanUseCoupon; nothing reads its members.
    /// </summary>
    public class YsCanUseCoupon
    {
    }
}
