namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.GiftUseById; nothing reads its members.
    /// </summary>
    public class GiftUseByIdRequest
    {
    }
}
