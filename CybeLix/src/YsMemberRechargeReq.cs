namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.MemberRecharge and others; nothing reads its members.
    /// </summary>
    public class YsMemberRechargeReq
    {
    }
}
