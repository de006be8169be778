namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.LockCoupon; nothing reads its members.
    /// </summary>
    public class YsCalcCouponDeductionMoney
    {
    }
}
