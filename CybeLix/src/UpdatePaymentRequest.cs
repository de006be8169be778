namespace CybeLix
{
    /// <summary>
    /// Sent by PaymentClient.UpdatePayment; nothing reads its members.
    /// </summary>
    public class UpdatePaymentRequest
    {
    }
}
