namespace PelmeRa_Model
{
    /// <summary>
    /// A pick line that can be handed to a picker: its FlowId, store, item and sheet.
    /// </summary>
    public class PickItemWithBranch
    {
        public PickItemWithBranch(double flowId, string branchId, string itemId, string barcode, string sheetId)
        {
            FlowId = flowId;
            BranchId = branchId;
            ItemId = itemId;
            Barcode = barcode;
            SheetId = sheetId;
        }

        public double FlowId { get; set; }
        public string BranchId { get; set; }
        public string ItemId { get; set; }
        public string Barcode { get; set; }
        public string SheetId { get; set; }
    }
}
