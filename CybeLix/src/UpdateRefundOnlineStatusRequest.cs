namespace CybeLix
{
    /// <summary>
    /// Sent by OnlineClient.UpdateRefundOnlineStatus; nothing reads its members.
    /// </summary>
    public class UpdateRefundOnlineStatusRequest
    {
    }
}
