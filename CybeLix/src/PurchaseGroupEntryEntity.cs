namespace CybeLix
{
    /// <summary>
    /// An item of a PurchaseGroupEntity.
    /// </summary>
    public class PurchaseGroupEntryEntity
    {
        public string GroupId { get; set; }
        public string Sequence { get; set; }
        public string ItemId { get; set; }
        public string Barcode { get; set; }
    }
}
