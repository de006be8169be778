namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.InsertVipRechargeEntity, returned by VipClient.InsertVipRechargeEntity; nothing reads its members.
    /// </summary>
    public class VipRechargeEntity
    {
    }
}
