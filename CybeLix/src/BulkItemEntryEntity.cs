namespace CybeLix
{
    /// <summary>
    /// Returned by ItemClient.GetBulkItemEntryEntityList; nothing reads its members.
    /// </summary>
    public class BulkItemEntryEntity
    {
    }
}
