namespace CybeLix
{
    /// <summary>
    /// Returned by SheetClient.GetEnquiryTemplateEntity; nothing reads its members.
    /// </summary>
    public class EnquiryTemplateEntity
    {
    }
}
