namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.MemberRechargeDIY and others; nothing reads its members.
    /// </summary>
    public class YsMemberRecharge
    {
    }
}
