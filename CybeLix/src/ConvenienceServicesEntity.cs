namespace CybeLix
{
    /// <summary>
    /// Sent by RetailClient.SaveConvenienceServices; nothing reads its members.
    /// </summary>
    public class ConvenienceServicesEntity
    {
    }
}
