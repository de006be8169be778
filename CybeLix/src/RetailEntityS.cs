namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.GetVipConsumeDetailEntity; nothing reads its members.
    /// </summary>
    public class RetailEntityS
    {
    }
}
