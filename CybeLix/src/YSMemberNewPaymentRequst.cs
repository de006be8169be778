namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.MemberNewPayment; nothing reads its members.
    /// </summary>
    public class YSMemberNewPaymentRequst
    {
    }
}
