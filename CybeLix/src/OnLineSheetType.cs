namespace CybeLix
{
    /// <summary>
    /// Returned by OnlineClient.GetOnlineOrder; nothing reads its members.
    /// </summary>
    public class OnLineSheetType
    {
    }
}
