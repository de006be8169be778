namespace CybeLix
{
    /// <summary>
    /// Sent by RetailClient.UploadDeposit; nothing reads its members.
    /// </summary>
    public class DepositEntity
    {
    }
}
