namespace CybeLix
{
    /// <summary>
    /// 生鲜待收货明细: sent inside SaveFreshReceiveRequest, returned by PickingClient.UploadFreshReceiveList and synced by GetFreshNeedReceiveItemEntityList.
    /// </summary>
    public class FreshNeedReceiveItemEntity
    {
        /// <summary>
        /// "D" (either case) marks a row the server deleted (GetFreshNeedReceiveItemEntityList).
        /// </summary>
        public string Func { get; set; }
        public System.DateTime OperDate { get; set; }
        public double FlowId { get; set; }
        public string SheetId { get; set; }
        public string BranchId { get; set; }
        public string ItemId { get; set; }
        public string Barcode { get; set; }
        public double PurchaseQty { get; set; }
        public double ReceivingQty { get; set; }
        public double HasReceivingQty { get; set; }
        public double DiffQty { get; set; }
        public double PurchasePrice { get; set; }
        public double SubAmt { get; set; }
        public string SupplierId { get; set; }
        public string OperId { get; set; }
        public string OperName { get; set; }
        public string SupplierName { get; set; }
        public double TareWeight { get; set; }
        public double PurchaseFactor { get; set; }
        public double UnitFactor { get; set; }
    }
}
