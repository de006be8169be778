/*
 * Holds one branch row as the server returns it. Every field except the credit line is text, so
 * flag, time and code values arrive as strings and are neither checked nor converted here.
 */
namespace CybeLix
{
    /// <summary>
    /// 机构: one row of GetBranchEntityList.
    /// </summary>
    public class BranchEntity
    {
        /// <summary>
        /// "D" (either case) marks a row the server deleted.
        /// </summary>
        public string Func { get; set; }
        public string BranchId { get; set; }
        public string Name { get; set; }
        public string ParentId { get; set; }
        public string Property { get; set; }
        public string SavingCardFlag { get; set; }
        public string POSFlag { get; set; }
        public string DefaultPOSStorage { get; set; }
        public string UseFlag { get; set; }
        public string ReceiptPrintFlag { get; set; }
        public string SystemId { get; set; }
        public string ManageScope { get; set; }
        public string DeliveryBranchId { get; set; }
        public string Other2 { get; set; }
        /// <summary>
        /// The only numeric field of the row. As a double, it stays 0 unless set.
        /// </summary>
        public double LeagueCreditLine { get; set; }
        public string DutyTimeFlag { get; set; }
        public string DutyTime { get; set; }
        public string PickType { get; set; }
        public string StoneWeightDiff { get; set; }
        public string UnionPayFlag { get; set; }
        public string EInvoiceUrl { get; set; }
        /// <summary>
        /// This is a string rather than a DateTime, so nothing here checks its format. The same
        /// holds for RequestEndTime.
        /// </summary>
        public string RequestBeginTime { get; set; }
        public string RequestEndTime { get; set; }
        public string MnemonicCode { get; set; }
    }
}
