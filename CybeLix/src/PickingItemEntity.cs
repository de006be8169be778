namespace CybeLix
{
    /// <summary>
    /// An item of a PickingEntity.
    /// </summary>
    public class PickingItemEntity
    {
        public string PickingNo { get; set; }
        public string Sequence { get; set; }
        public string ItemId { get; set; }
        public string Barcode { get; set; }
    }
}
