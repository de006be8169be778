namespace CybeLix
{
    /// <summary>
    /// Returned by SheetClient.CheckFreshQty; nothing reads its members.
    /// </summary>
    public class SheetItemDetailEntity
    {
    }
}
