using System.Collections.Generic;

namespace CybeLix
{
    /// <summary>
    /// A batch of pick lines: sent inside SavePickRequest, returned by ItemClient.GetPick.
    /// </summary>
    public class PickEntity
    {
        public string BranchId { get; set; }
        /// <summary>
        /// "BranchId", "ItemId", "SheetId" or empty.
        /// </summary>
        public string DeliveryPickType { get; set; }
        public List<PickEntryEntity> ListPickEntity { get; set; }
        /// <summary>
        /// 1 for the batch upload, 0 for a single line.
        /// </summary>
        public int IsPicking { get; set; }
    }
}
