/*
 * Holds one sheet line's item, quantity, prices and batch as plain settable properties, with no
 * checks on any value.
 */
namespace CybeLix
{
    /// <summary>
    /// A line of a sheet: sent in SaveAndApproveSupplierDeliveryReceivingRequest.SheetDetailList and printed.
    /// </summary>
    public class SheetDetail
    {
        public double FlowId { get; set; }
        public string ItemId { get; set; }
        public string Barcode { get; set; }
        public string ItemName { get; set; }
        /// <summary>
        /// A double, so a line can carry a fractional quantity as well as a whole count.
        /// </summary>
        public double ItemQty { get; set; }
        public double RetailPrice { get; set; }
        public double ActualPrice { get; set; }
        public double HidActualPrice { get; set; }
        public string Sequence { get; set; }
        public string BatchNumber { get; set; }
    }
}
