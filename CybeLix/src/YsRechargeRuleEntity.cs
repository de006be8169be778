namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.QueryRechargeRuleList; nothing reads its members.
    /// </summary>
    public class YsRechargeRuleEntity
    {
    }
}
