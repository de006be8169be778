namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.QueryMemberByOpenid; nothing reads its members.
    /// </summary>
    public class YSMemberByOpenidReqVoRequst
    {
    }
}
