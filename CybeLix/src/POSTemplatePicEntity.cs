namespace CybeLix
{
    /// <summary>
    /// Returned by RetailClient.GetPOSTemplatePicEntityList; nothing reads its members.
    /// </summary>
    public class POSTemplatePicEntity
    {
    }
}
