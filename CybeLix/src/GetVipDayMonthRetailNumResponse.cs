namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.GetVipDayMonthRetailNum; nothing reads its members.
    /// </summary>
    public class GetVipDayMonthRetailNumResponse
    {
    }
}
