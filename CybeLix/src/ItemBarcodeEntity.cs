namespace CybeLix
{
    /// <summary>
    /// Returned by ItemClient.GetItemBarcodeEntityList; nothing reads its members.
    /// </summary>
    public class ItemBarcodeEntity
    {
    }
}
