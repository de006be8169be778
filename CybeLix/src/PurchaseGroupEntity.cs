using System.Collections.Generic;

namespace CybeLix
{
    /// <summary>
    /// 采购组: one row of GetPurchaseGroupEntityList with its items and operators.
    /// </summary>
    public class PurchaseGroupEntity
    {
        /// <summary>
        /// "D" (either case) marks a row the server deleted.
        /// </summary>
        public string Func { get; set; }
        public string GroupId { get; set; }
        public string GroupName { get; set; }
        public List<PurchaseGroupEntryEntity> PurchaseGroupEntry { get; set; }
        public List<PurchaseGroupOperatorEntity> PurchaseGroupOperator { get; set; }
    }
}
