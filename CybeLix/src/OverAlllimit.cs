namespace CybeLix
{
    /// <summary>
    /// Returned by PromotionClient.GetOverAlllimit; nothing reads its members.
    /// </summary>
    public class OverAlllimit
    {
    }
}
