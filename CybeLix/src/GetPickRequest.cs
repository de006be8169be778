namespace CybeLix
{
    /// <summary>
    /// Body of ItemClient.GetPick.
    /// </summary>
    public class GetPickRequest
    {
        public string BranchId { get; set; }
        public string OpertId { get; set; }
        public string No { get; set; }
        /// <summary>
        /// "BranchId", "ItemId", "SheetId" or empty.
        /// </summary>
        public string Sort { get; set; }
        public string Name { get; set; }
        public string OperDate { get; set; }
        public string Barcode { get; set; }
    }
}
