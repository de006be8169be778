namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.ChangeVipPwd; nothing reads its members.
    /// </summary>
    public class ChangeVipPwdRequest
    {
    }
}
