namespace CybeLix
{
    /// <summary>
    /// Returned by RetailClient.GetPrizeItemEntityList; nothing reads its members.
    /// </summary>
    public class PrizeItemEntity
    {
    }
}
