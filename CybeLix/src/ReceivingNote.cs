/*
 * Header of a supplier delivery receiving sheet, sent together with its SheetDetail lines. The
 * request's IsApprove flag decides whether the server only saves the sheet or also approves it.
 * Its dates travel as preformatted strings, not DateTime values.
 */
namespace CybeLix
{
    /// <summary>
    /// 采购收货单 header, sent inside SaveAndApproveSupplierDeliveryReceivingRequest.
    /// </summary>
    public class ReceivingNote
    {
        public string Id { get; set; }
        /// <summary>
        /// "SQ"
        /// </summary>
        public string Type { get; set; }
        public string BranchId { get; set; }
        public string VoucherId { get; set; }
        public string SupplierId { get; set; }
        /// <summary>
        /// Amount and TaxAmt are doubles, and nothing in this class checks one against the other.
        /// </summary>
        public double Amount { get; set; }
        public string SaleWay { get; set; }
        public double TaxAmt { get; set; }
        /// <summary>
        /// "yyyy-MM-dd"
        /// </summary>
        public string PayDate { get; set; }
        public string SalesMan { get; set; }
        public string OperId { get; set; }
        public string OperBranchId { get; set; }
        /// <summary>
        /// "yyyy-MM-dd HH:mm"
        /// </summary>
        public string OperDate { get; set; }
        public string ApproveFlag { get; set; }
        public string ApproveOper { get; set; }
        /// <summary>
        /// This is a string like PayDate and OperDate, but no format is named for it.
        /// </summary>
        public string ApproveDate { get; set; }
        public string ReconciliationFlag { get; set; }
        public string StageId { get; set; }
        public string Memo { get; set; }
        public int PrintCount { get; set; }
        public string BatchNumber { get; set; }
    }
}
