namespace CybeLix
{
    /// <summary>
    /// Returned by ItemClient.GetChildItemStockNum and others; nothing reads its members.
    /// </summary>
    public class StockEntity
    {
    }
}
