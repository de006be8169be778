/*
 * Holds one detail line of a sheet. The item constructor copies fields from a PelmeRa_Model Item
 * and numbers the line from one. The parameterless constructor leaves every property at its
 * default, except Flag, which starts as "0".
 */
using System.Collections.Generic;
using PelmeRa_Model;

namespace TellaRel.Pick.SheetInfo
{
    public class SheetDetailItem
    {
        /// <summary>
        /// Backing value for Flag. It starts at "0", so each new instance reports "0" until Flag is
        /// set, whichever constructor built it.
        /// </summary>
        private string _Flag = "0";

        /// <summary>
        /// _SeqNum is treated as a zero-based position and stored one-based: passing 0 gives SeqNum
        /// 1, and passing 4 gives 5. FlowId, Memo and DeliveryPackages are not copied and stay 0 or
        /// null.
        /// </summary>
        public SheetDetailItem(Item item, int _SeqNum)
        {
            this.RetailPrice = item.RetailPrice;
            this.PurchasePrice = item.PurchasePrice;
            this.HidActualPrice = item.PurchasePrice;
            this.InputNum = item.InputValue;
            this.ItemSize = item.ItemSize;
            this.ValuationFlag = item.ValuationFlag;
            this.SeqNum = _SeqNum + 1;
            this.IsFresh = item.IsFresh;
            this.ItemQuantity = item.ItemQty;
            this.ItemId = item.Id;
            this.ItemBarcode = item.BarCode;
            this.ItemName = item.ItemName;
            this.StockFlag = item.StockFlag;
            this.UnitId = item.UnitId;
            this.UnitFactor = item.UnitFactor;
            // Only this constructor sets the highlight; the parameterless one leaves IsHighLight
            // false.
            this.IsHighLight = true;
            // The item's list reference is stored, so later changes to that list show up here too.
            this.BatchVoucherList = item.BatchVoucherList;
            this.ReceiveQty = item.ReceiveQty;
            this.ApplyReturnQty = item.ApplyReturnQty;
            this.DeliveryFactor = item.DeliveryFactor;
            // This runs after the PurchasePrice copy above, so the item's HidActualPrice is the
            // value kept.
            this.HidActualPrice = item.HidActualPrice;
        }

        public SheetDetailItem()
        {
        }

        public double FlowId { set; get; }

        public int SeqNum { get; set; }

        public string ItemId { get; set; }

        public string ItemBarcode { get; set; }

        public string ItemName { get; set; }

        public double UnitFactor { get; set; }

        public string DeliveryFactor { get; set; }

        public double ItemQuantity { get; set; }

        public string InputNum { get; set; }

        public double RetailPrice { get; set; }

        public double PurchasePrice { get; set; }

        public double HidActualPrice { get; set; }

        public string ItemSize { get; set; }

        public bool IsHighLight { get; set; }

        public bool IsFresh { get; set; }

        public string ValuationFlag { get; set; }

        public string StockFlag { get; set; }

        public string Flag
        {
            get
            {
                return this._Flag;
            }
            set
            {
                this._Flag = value;
            }
        }

        public string UnitId { get; set; }

        public List<BatchVoucher> BatchVoucherList { get; set; }

        public double ReceiveQty { get; set; }

        public double ApplyReturnQty { get; set; }

        public string Memo { get; set; }

        public double DeliveryPackages{get;set;}
    }
}
