using System.Collections.Generic;

namespace CybeLix
{
    /// <summary>
    /// Body of SheetClient.SaveAndApproveSupplierDeliveryReceiving.
    /// </summary>
    public class SaveAndApproveSupplierDeliveryReceivingRequest
    {
        public ReceivingNote ReceivingNote { get; set; }
        public List<SheetDetail> SheetDetailList { get; set; }
        /// <summary>
        /// false saves, true saves and approves.
        /// </summary>
        public bool IsApprove { get; set; }
    }
}
