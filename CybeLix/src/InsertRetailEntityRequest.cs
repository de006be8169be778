namespace CybeLix
{
    /// <summary>
    /// Sent by RetailClient.InsertRetailEntity; nothing reads its members.
    /// </summary>
    public class InsertRetailEntityRequest
    {
    }
}
