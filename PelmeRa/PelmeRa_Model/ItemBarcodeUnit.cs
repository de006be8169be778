namespace PelmeRa_Model
{
    /// <summary>
    /// 商品多条码: a further barcode of an item, with its own unit and prices.
    /// </summary>
    public class ItemBarcodeUnit
    {
        /// <summary>
        /// The item's Id.
        /// </summary>
        public string Id { get; set; }
        public string BarCode { get; set; }
        public string BarCodeName { get; set; }
        public string UnitId { get; set; }
        public string UnitName { get; set; }
        public double UnitFactor { get; set; }
        public double RetailPrice { get; set; }
        public double VipPrice { get; set; }
        public double MinRetailPrice { get; set; }
        public double BranchPrice { get; set; }
    }
}
