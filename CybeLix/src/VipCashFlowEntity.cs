namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.InsertVipCashFlowEntity and others, returned by VipClient.InsertVipCashFlowEntity and others; nothing reads its members.
    /// </summary>
    public class VipCashFlowEntity
    {
    }
}
