namespace CybeLix
{
    /// <summary>
    /// A stop (branch) of a DeliveryWayEntity, in Sequence order.
    /// </summary>
    public class DeliveryWayEntryEntity
    {
        public double FlowId { get; set; }
        public int Sequence { get; set; }
        public string BranchId { get; set; }
    }
}
