namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.SelectVipItemRecommend; nothing reads its members.
    /// </summary>
    public class ItemRecommendEntity
    {
    }
}
