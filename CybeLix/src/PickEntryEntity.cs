/*
 * Plain data for one line of a pick batch, with settable properties and no logic.
 * PickEntity.ListPickEntity holds these lines, and ItemClient.SavePick sends them inside a
 * SavePickRequest.
 */
namespace CybeLix
{
    /// <summary>
    /// One pick line of a PickEntity.
    /// </summary>
    public class PickEntryEntity
    {
        /// <summary>
        /// PickTaskRequest.PickFlowId holds this value to name the line that a pick task is for.
        /// </summary>
        public double FlowId { get; set; }
        public string OperDate { get; set; }
        public string BoxId { get; set; }
        public string SheetId { get; set; }
        public int Sequence { get; set; }
        public string BranchId { get; set; }
        public string ItemId { get; set; }
        public string Barcode { get; set; }
        public string ItemName { get; set; }
        public string ItemUnitId { get; set; }
        public string OperId { get; set; }
        /// <summary>
        /// PsQty, PickQty and DiffQty are kept as separate doubles, and nothing here derives one
        /// from another.
        /// </summary>
        public double PsQty { get; set; }
        public double PickQty { get; set; }
        public double DiffQty { get; set; }
        /// <summary>
        /// "yyyy-MM-dd HH:mm:ss"
        /// </summary>
        public string PickTime { get; set; }
        public int ShelfNo { get; set; }
        public int SaleFlag { get; set; }
        /// <summary>
        /// "0" unpicked, "1" picked, "2" out of stock.
        /// </summary>
        public string PickState { get; set; }
    }
}
