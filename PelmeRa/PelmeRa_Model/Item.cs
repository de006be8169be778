using System.Collections.Generic;

namespace PelmeRa_Model
{
    /// <summary>
    /// 商品: an item as sold or entered on a sheet, with the price and quantity of the line.
    /// </summary>
    public class Item
    {
        public string Id { get; set; }
        public string ParentId { get; set; }
        public string ItemName { get; set; }
        public string BarCode { get; set; }
        public string UnitId { get; set; }
        public string UnitName { get; set; }
        public double UnitFactor { get; set; }
        public string ItemSize { get; set; }
        /// <summary>
        /// "0" ordinary, "1" by weight, "2" by piece.
        /// </summary>
        public string ValuationFlag { get; set; }
        public double RetailPrice { get; set; }
        public double ViplPrice { get; set; }
        public double MinRetailPrice { get; set; }
        public double BranchPrice { get; set; }
        public double PurchasePrice { get; set; }
        public double HidActualPrice { get; set; }
        public double ItemSellprice { get; set; }
        public double ItemQty { get; set; }
        public double ItemAmt { get; set; }
        public string InputValue { get; set; }
        public string POSDiscountFlag { get; set; }
        public string StockFlag { get; set; }
        public string DeliveryFactor { get; set; }
        public double ReceiveQty { get; set; }
        public double ApplyReturnQty { get; set; }
        public bool IsItemBarcodeUnit { get; set; }
        public bool IsFresh { get; set; }
        public bool Is_18_CodePrice { get; set; }
        public List<BatchVoucher> BatchVoucherList { get; set; }
    }
}
