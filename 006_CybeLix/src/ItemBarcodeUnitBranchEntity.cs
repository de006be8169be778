namespace CybeLix
{
    /// <summary>
    /// Returned by ItemClient.GetItemBarcodeUnitBranchEntityList; nothing reads its members.
    /// </summary>
    public class ItemBarcodeUnitBranchEntity
    {
    }
}
