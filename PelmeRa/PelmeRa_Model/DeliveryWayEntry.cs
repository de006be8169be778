namespace PelmeRa_Model
{
    /// <summary>
    /// 配送路线明细: one store of a route, in route order.
    /// </summary>
    public class DeliveryWayEntry
    {
        public double FlowId { get; set; }
        public string BranchId { get; set; }
        public int Sequence { get; set; }
    }
}
