namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.MemberPay; nothing reads its members.
    /// </summary>
    public class YSMemberPayRequst
    {
    }
}
