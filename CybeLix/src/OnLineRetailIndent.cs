namespace CybeLix
{
    /// <summary>
    /// Returned by OnlineClient.GetOnlineRetailIndentLst; nothing reads its members.
    /// </summary>
    public class OnLineRetailIndent
    {
    }
}
