/*
 * Carries one pick line of the local PickBranchItem table as plain properties with no logic of its
 * own: the store, the item with its unit and category, the quantities, and the picking state.
 * Codes such as ValuationFlag and PickState are strings, so they are compared as text, not as
 * numbers.
 */
namespace PelmeRa_Model
{
    /// <summary>
    /// 拣货明细: one line of the local PickBranchItem table (one item for one store).
    /// </summary>
    public class PickBranchItem
    {
        /// <summary>
        /// A double, the same type as PickItemWithBranch.FlowId and PickTask.PickFlowId, which hold
        /// this value to point back to this line.
        /// </summary>
        public double FlowId { get; set; }
        public string OperDate { get; set; }
        public string BoxId { get; set; }
        public string SheetId { get; set; }
        public int Sequence { get; set; }
        public string BranchId { get; set; }
        public string BranchName { get; set; }
        public string BranchCode { get; set; }
        public string ItemId { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string ItemSubName { get; set; }
        public string Barcode { get; set; }
        public string ItemClsId { get; set; }
        public string ItemClsName { get; set; }
        public string ItemUnitId { get; set; }
        public string ItemUnitName { get; set; }
        /// <summary>
        /// "1" by weight, "2" by piece.
        /// </summary>
        public string ValuationFlag { get; set; }
        public float DeliveryFactor { get; set; }
        public string OperId { get; set; }
        /// <summary>
        /// The quantities are doubles, so lines valued by weight can hold fractional amounts.
        /// </summary>
        public double PsQty { get; set; }
        public double PickQty { get; set; }
        public double DiffQty { get; set; }
        /// <summary>
        /// "yyyy-MM-dd HH:mm:ss"
        /// </summary>
        public string PickTime { get; set; }
        /// <summary>
        /// "0" unpicked, "1" picked, "2" out of stock.
        /// </summary>
        public string PickState { get; set; }
        public int SaleFlag { get; set; }
        public string IsPrint { get; set; }
        public string Memo { get; set; }
        public bool FreshFlag { get; set; }
        public bool IsHaveDistribute { get; set; }
    }
}
