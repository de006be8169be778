namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.ChangeVipCard; nothing reads its members.
    /// </summary>
    public class ChangeVipCardRequest
    {
    }
}
