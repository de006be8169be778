namespace CybeLix
{
    /// <summary>
    /// Sent by SheetClient.SaveAndApproveProcessing; nothing reads its members.
    /// </summary>
    public class ProcessingEntity
    {
    }
}
