namespace CybeLix
{
    /// <summary>
    /// An operator of a PickingEntity.
    /// </summary>
    public class PickingOperatorEntity
    {
        public string PickingNo { get; set; }
        public string OperatoeId { get; set; }
    }
}
