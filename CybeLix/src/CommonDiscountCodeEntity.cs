namespace CybeLix
{
    /// <summary>
    /// Returned by CommonDiscountCodeClient.GetCommonDiscountCodeEntity; nothing reads its members.
    /// </summary>
    public class CommonDiscountCodeEntity
    {
    }
}
