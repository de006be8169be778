namespace CybeLix
{
    /// <summary>
    /// 商品: one row of ItemClient.GetItemEntityList, written to the local Item table.
    /// </summary>
    public class ItemEntity
    {
        /// <summary>
        /// "D" (either case) marks a row the server deleted.
        /// </summary>
        public string Func { get; set; }
        public string ItemId { get; set; }
        public string ItemName { get; set; }
        public string Barcode { get; set; }
        public string ScaleCode { get; set; }
        public string MnemonicCode { get; set; }
        public string ItemClsId { get; set; }
        public string UnitId { get; set; }
        public string ValuationFlag { get; set; }
        public string FreshFlag { get; set; }
        public string ItemSize { get; set; }
        public string ParentId { get; set; }
        public double RetailPrice { get; set; }
        public double VipPrice { get; set; }
        public double PurchasePrice { get; set; }
        public double DeliveryFactor { get; set; }
    }
}
