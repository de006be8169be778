namespace PelmeRa_Model
{
    /// <summary>
    /// 拣货任务: a task of PickingClient.GetPickTask, held by a picker for one pick line.
    /// </summary>
    public class PickTask
    {
        public int Id { get; set; }
        public string LoginUserId { get; set; }
        public string No { get; set; }
        /// <summary>
        /// The FlowId of the pick line the task holds.
        /// </summary>
        public double PickFlowId { get; set; }
        public string SheetId { get; set; }
        public string Barcode { get; set; }
        /// <summary>
        /// "0" open.
        /// </summary>
        public string PickState { get; set; }
    }
}
