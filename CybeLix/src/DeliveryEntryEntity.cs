namespace CybeLix
{
    /// <summary>
    /// A line of a DeliveryEntity.
    /// </summary>
    public class DeliveryEntryEntity
    {
        public string ItemName { get; set; }
        public decimal ActualQty { get; set; }
        public decimal ActualPrice { get; set; }
        public decimal SubAmt { get; set; }
    }
}
