namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.MemberRechargeDIY; nothing reads its members.
    /// </summary>
    public class YsMemberRechargeDIYReq
    {
    }
}
