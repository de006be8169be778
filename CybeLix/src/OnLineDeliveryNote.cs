namespace CybeLix
{
    /// <summary>
    /// Returned by OnlineClient.GetOnlineDeliveryLst; nothing reads its members.
    /// </summary>
    public class OnLineDeliveryNote
    {
    }
}
