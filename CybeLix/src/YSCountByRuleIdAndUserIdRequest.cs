namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.CountByRuleIdAndUserId; nothing reads its members.
    /// </summary>
    public class YSCountByRuleIdAndUserIdRequest
    {
    }
}
