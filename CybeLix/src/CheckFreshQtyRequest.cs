namespace CybeLix
{
    /// <summary>
    /// Sent by SheetClient.CheckFreshQty; nothing reads its members.
    /// </summary>
    public class CheckFreshQtyRequest
    {
    }
}
