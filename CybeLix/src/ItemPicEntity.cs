namespace CybeLix
{
    /// <summary>
    /// Returned by ItemClient.GetItemPicEntityList; nothing reads its members.
    /// </summary>
    public class ItemPicEntity
    {
    }
}
