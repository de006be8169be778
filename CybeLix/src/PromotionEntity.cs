using System;

namespace CybeLix
{
    /// <summary>
    /// 促销: one row of PromotionClient.GetPromotionEntity, an item's special price at a branch,
    /// from BeginDate to EndDate, or standing when it has no dates.
    /// </summary>
    public class PromotionEntity
    {
        /// <summary>
        /// "D" (either case) marks a row the server deleted.
        /// </summary>
        public string Func { get; set; }
        public double FlowId { get; set; }
        public string BranchId { get; set; }
        public string ItemId { get; set; }
        public double SpecialPrice { get; set; }
        public DateTime? BeginDate { get; set; }
        public DateTime? EndDate { get; set; }
    }
}
