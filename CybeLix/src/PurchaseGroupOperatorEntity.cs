namespace CybeLix
{
    /// <summary>
    /// An operator of a PurchaseGroupEntity.
    /// </summary>
    public class PurchaseGroupOperatorEntity
    {
        public string GroupId { get; set; }
        public string OperatoeId { get; set; }
    }
}
