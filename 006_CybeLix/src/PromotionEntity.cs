namespace CybeLix
{
    /// <summary>
    /// Returned by PromotionClient.GetPromotionEntity; nothing reads its members.
    /// </summary>
    public class PromotionEntity
    {
    }
}
