namespace CybeLix
{
    /// <summary>
    /// Sent by SheetClient.SaveAndApproveTransferInternal; nothing reads its members.
    /// </summary>
    public class SaveAndApproveTransferInternaRequest
    {
    }
}
