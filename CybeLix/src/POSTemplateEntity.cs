namespace CybeLix
{
    /// <summary>
    /// Returned by RetailClient.GetPOSTemplateEntityList; nothing reads its members.
    /// </summary>
    public class POSTemplateEntity
    {
    }
}
