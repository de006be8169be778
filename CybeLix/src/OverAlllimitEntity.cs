namespace CybeLix
{
    /// <summary>
    /// Returned by PromotionClient.GetOverAlllimitEntityList; nothing reads its members.
    /// </summary>
    public class OverAlllimitEntity
    {
    }
}
