namespace CybeLix
{
    /// <summary>
    /// 商品多条码机构价: one row of ItemClient.GetItemBarcodeUnitBranchEntityList, a branch's price
    /// of a unit barcode.
    /// </summary>
    public class ItemBarcodeUnitBranchEntity
    {
        /// <summary>
        /// "D" (either case) marks a row the server deleted.
        /// </summary>
        public string Func { get; set; }
        public string BranchId { get; set; }
        public string ItemId { get; set; }
        public string Barcode { get; set; }
        public double BranchPrice { get; set; }
    }
}
