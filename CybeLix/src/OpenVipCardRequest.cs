namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.OpenVipCard; nothing reads its members.
    /// </summary>
    public class OpenVipCardRequest
    {
    }
}
