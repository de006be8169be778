namespace CybeLix
{
    /// <summary>
    /// Returned by ItemClient.GetItemBrandEntityList; nothing reads its members.
    /// </summary>
    public class ItemBrandEntity
    {
    }
}
