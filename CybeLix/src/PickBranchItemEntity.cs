/*
 * Carries one picking line from the server. Its quantities are doubles and its times are DateTime
 * values, unlike the all-text branch and operator rows.
 */
using System;

namespace CybeLix
{
    /// <summary>
    /// 拣货单明细: one row of GetPickBranchItemEntityList.
    /// </summary>
    public class PickBranchItemEntity
    {
        /// <summary>
        /// "D" (either case) marks a row the server deleted.
        /// </summary>
        public string Func { get; set; }
        public double FlowId { get; set; }
        public string SheetId { get; set; }
        public int Sequence { get; set; }
        public string PickState { get; set; }
        public string BranchId { get; set; }
        public string ItemId { get; set; }
        public string Barcode { get; set; }
        public string BoxId { get; set; }
        public string OperId { get; set; }
        /// <summary>
        /// This is a non-nullable DateTime, so it holds DateTime.MinValue until it is set.
        /// </summary>
        public DateTime PickTime { get; set; }
        public double PsQty { get; set; }
        public double PickQty { get; set; }
        /// <summary>
        /// Stored as sent. This type does not compute it from PsQty and PickQty.
        /// </summary>
        public double DiffQty { get; set; }
        public string Flag { get; set; }
        public DateTime OperDate { get; set; }
        public string Memo { get; set; }
        /// <summary>
        /// This is an int, unlike the string Flag and PickState fields, so its values compare as
        /// numbers.
        /// </summary>
        public int SaleFlag { get; set; }
        public string CustomerName { get; set; }
    }
}
