namespace CybeLix
{
    /// <summary>
    /// Returned by RetailClient.GetInvoicePrintTemplateEntityList; nothing reads its members.
    /// </summary>
    public class InvoicePrintTemplateEntity
    {
    }
}
