namespace CybeLix
{
    /// <summary>
    /// Sent by SheetClient.SaveAndApproveTransferIn; nothing reads its members.
    /// </summary>
    public class SaveAndApproveTransferInRequest
    {
    }
}
