namespace CybeLix
{
    /// <summary>
    /// 生鲜待收货明细: sent inside SaveFreshReceiveRequest and returned by PickingClient.UploadFreshReceiveList.
    /// </summary>
    public class FreshNeedReceiveItemEntity
    {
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
