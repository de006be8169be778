namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.MemberNewRePay; nothing reads its members.
    /// </summary>
    public class YSMemberNewRePayRequst
    {
    }
}
