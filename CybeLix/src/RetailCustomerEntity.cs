namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.GetCusInfoByMobile; nothing reads its members.
    /// </summary>
    public class RetailCustomerEntity
    {
    }
}
