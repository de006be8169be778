namespace CybeLix
{
    /// <summary>
    /// Returned by FreshDiscountCodeClient.GetFreshDiscountCodeEntity; nothing reads its members.
    /// </summary>
    public class FreshDiscountCodeEntity
    {
    }
}
