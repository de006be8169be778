namespace CybeLix
{
    /// <summary>
    /// Returned by RetailClient.InsertRetailEntity and others; nothing reads its members.
    /// </summary>
    public class RetailEntity
    {
    }
}
