namespace CybeLix
{
    /// <summary>
    /// Returned by RetailClient.GetUnionPayRetailEntry; nothing reads its members.
    /// </summary>
    public class UnionPayRetailEntryEntity
    {
    }
}
