namespace CybeLix
{
    /// <summary>
    /// Sent by RetailClient.InsertRetailPayInfoByPick; nothing reads its members.
    /// </summary>
    public class InsertRetailPayInfoByPickRequest
    {
    }
}
