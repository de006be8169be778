namespace CybeLix
{
    /// <summary>
    /// Returned by ItemClient.GetKitchenPrintItemEntityList; nothing reads its members.
    /// </summary>
    public class KitchenPrintItemEntity
    {
    }
}
