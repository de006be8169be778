namespace CybeLix
{
    /// <summary>
    /// 商品多条码: one row of ItemClient.GetItemBarcodeUnitEntityList, a further barcode of an item
    /// with its own unit, unit factor and prices.
    /// </summary>
    public class ItemBarcodeUnitEntity
    {
        /// <summary>
        /// "D" (either case) marks a row the server deleted.
        /// </summary>
        public string Func { get; set; }
        public string ItemId { get; set; }
        public string Barcode { get; set; }
        public string BarcodeName { get; set; }
        public string UnitId { get; set; }
        public double UnitFactor { get; set; }
        public double RetailPrice { get; set; }
        public double VipPrice { get; set; }
        public double MinRetailPrice { get; set; }
    }
}
