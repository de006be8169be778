namespace CybeLix
{
    /// <summary>
    /// Returned by ItemClient.GetItemClsEntityList; nothing reads its members.
    /// </summary>
    public class ItemClsEntity
    {
    }
}
