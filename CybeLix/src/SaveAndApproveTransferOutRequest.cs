namespace CybeLix
{
    /// <summary>
    /// Sent by SheetClient.SaveAndApproveTransferOut; nothing reads its members.
    /// </summary>
    public class SaveAndApproveTransferOutRequest
    {
    }
}
