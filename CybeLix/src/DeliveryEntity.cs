using System.Collections.Generic;
using System;

namespace CybeLix
{
    /// <summary>
    /// 配送单: returned by SheetClient.GetDeliveryList with its lines.
    /// </summary>
    public class DeliveryEntity
    {
        public string SheetId { get; set; }
        /// <summary>
        /// "1" approved.
        /// </summary>
        public string ApproveFlag { get; set; }
        /// <summary>
        /// "1" partly picked, "2" picked.
        /// </summary>
        public string PickFlag { get; set; }
        public string OperName { get; set; }
        public string BranchId { get; set; }
        public string BranchName { get; set; }
        /// <summary>
        /// DateTime.MinValue when the sheet has no date.
        /// </summary>
        public DateTime OperDate { get; set; }
        public List<DeliveryEntryEntity> Details { get; set; }
    }
}
