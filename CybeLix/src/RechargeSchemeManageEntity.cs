namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.GetRechargeSchemeManageEntity; nothing reads its members.
    /// </summary>
    public class RechargeSchemeManageEntity
    {
    }
}
