namespace CybeLix
{
    /// <summary>
    /// Body of SheetClient.IsExistItemSupplier (a request, despite its name).
    /// </summary>
    public class IsExistItemSupplierResponse
    {
        public string supplierId { get; set; }
        /// <summary>
        /// Quoted and comma separated: 'A1','B2'.
        /// </summary>
        public string itemIds { get; set; }
        public string branchId { get; set; }
    }
}
