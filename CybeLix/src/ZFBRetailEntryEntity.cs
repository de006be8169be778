namespace CybeLix
{
    /// <summary>
    /// Returned by RetailClient.GetZFBRetailEntry; nothing reads its members.
    /// </summary>
    public class ZFBRetailEntryEntity
    {
    }
}
