namespace CybeLix
{
    /// <summary>
    /// Sent by SheetClient.RemoveItemList; nothing reads its members.
    /// </summary>
    public class ItemStatus
    {
    }
}
