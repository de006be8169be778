namespace CybeLix
{
    /// <summary>
    /// Returned by PaymentClient.GetRetailPayListById and others; nothing reads its members.
    /// </summary>
    public class RetailPayEntity
    {
    }
}
