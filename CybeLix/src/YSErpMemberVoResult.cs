namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.QueryMemberByOpenid; nothing reads its members.
    /// </summary>
    public class YSErpMemberVoResult
    {
    }
}
