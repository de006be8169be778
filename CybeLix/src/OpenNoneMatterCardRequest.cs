namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.OpenNoneMatterCard; nothing reads its members.
    /// </summary>
    public class OpenNoneMatterCardRequest
    {
    }
}
