namespace CybeLix
{
    /// <summary>
    /// Sent by ItemClient.ItemReceive; nothing reads its members.
    /// </summary>
    public class ItemReceiveRequest
    {
    }
}
