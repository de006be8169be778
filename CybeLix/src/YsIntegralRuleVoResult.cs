namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.GetYsIntegralRuleVoResult; nothing reads its members.
    /// </summary>
    public class YsIntegralRuleVoResult
    {
    }
}
