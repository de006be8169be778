namespace CybeLix
{
    /// <summary>
    /// Returned by OnlineClient.GetOnlineOrderList and others; nothing reads its members.
    /// </summary>
    public class OnLineOrder
    {
    }
}
