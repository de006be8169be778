namespace CybeLix
{
    /// <summary>
    /// Returned by UtilClient.GetSysMacAddrEntityList; nothing reads its members.
    /// </summary>
    public class SysMacAddrEntity
    {
    }
}
