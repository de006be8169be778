namespace CybeLix
{
    /// <summary>
    /// Returned by ItemClient.GetItemEntityList; nothing reads its members.
    /// </summary>
    public class ItemEntity
    {
    }
}
