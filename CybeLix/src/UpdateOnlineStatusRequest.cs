namespace CybeLix
{
    /// <summary>
    /// Sent by OnlineClient.UpdateOnlineStatus; nothing reads its members.
    /// </summary>
    public class UpdateOnlineStatusRequest
    {
    }
}
