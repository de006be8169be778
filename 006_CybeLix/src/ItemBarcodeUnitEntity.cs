namespace CybeLix
{
    /// <summary>
    /// Returned by ItemClient.GetItemBarcodeUnitEntityList; nothing reads its members.
    /// </summary>
    public class ItemBarcodeUnitEntity
    {
    }
}
