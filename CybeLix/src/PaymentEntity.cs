namespace CybeLix
{
    /// <summary>
    /// Returned by PaymentClient.GetPaymentEntityList; nothing reads its members.
    /// </summary>
    public class PaymentEntity
    {
    }
}
