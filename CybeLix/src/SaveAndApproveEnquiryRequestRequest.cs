namespace CybeLix
{
    /// <summary>
    /// Sent by SheetClient.SaveAndApproveEnquiryRequest; nothing reads its members.
    /// </summary>
    public class SaveAndApproveEnquiryRequestRequest
    {
    }
}
