using System;

namespace PelmeRa_Model
{
    /// <summary>
    /// 生鲜待收货明细: one line of the local FreshNeedReceiveItem table.
    /// </summary>
    public class FreshNeedReceiveItem
    {
        /// <summary>
        /// 0 or less: not yet saved to the server.
        /// </summary>
        public double FlowId { get; set; }
        public DateTime OperDate { get; set; }
        public string SheetId { get; set; }
        public string BranchId { get; set; }
        public string ItemId { get; set; }
        public string Barcode { get; set; }
        public string ItemName { get; set; }
        public double PurchaseQty { get; set; }
        public double PurchaseUnitSum { get; set; }
        public double ReceivingQty { get; set; }
        public double HasReceivingQty { get; set; }
        public double DiffQty { get; set; }
        public double PurchasePrice { get; set; }
        public double SubAmt { get; set; }
        public string SupplierId { get; set; }
        public string SupplierName { get; set; }
        public string OperId { get; set; }
        public string OperName { get; set; }
        public double TareWeight { get; set; }
        public double PurchaseFactor { get; set; }
        public bool IsNewEntity { get; set; }
        public bool ReceivingState { get; set; }
        public SheetSourceEnum SheetSource { get; set; }
    }
}
