namespace CybeLix
{
    /// <summary>
    /// Sent by SheetClient.SaveAndApproveTransferRequest; nothing reads its members.
    /// </summary>
    public class SaveAndApproveTransferRequestRequest
    {
    }
}
