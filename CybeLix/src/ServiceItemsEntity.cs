namespace CybeLix
{
    /// <summary>
    /// Returned by RetailClient.GetServiceItemsEntityList; nothing reads its members.
    /// </summary>
    public class ServiceItemsEntity
    {
    }
}
