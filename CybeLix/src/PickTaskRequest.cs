namespace CybeLix
{
    /// <summary>
    /// 拣货任务: the query of PickingClient.GetPickTask and the tasks it returns.
    /// </summary>
    public class PickTaskRequest
    {
        public int Id { get; set; }
        public string LoginUserId { get; set; }
        public string No { get; set; }
        /// <summary>
        /// The FlowId of the pick line the task holds.
        /// </summary>
        public double PickFlowId { get; set; }
        public string SheetId { get; set; }
        public string ItemId { get; set; }
        public string Barcode { get; set; }
        /// <summary>
        /// "yyyy-MM-dd"
        /// </summary>
        public string SheetDate { get; set; }
        /// <summary>
        /// "0" open.
        /// </summary>
        public string PickState { get; set; }
    }
}
