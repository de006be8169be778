namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.UpdateCardSn; nothing reads its members.
    /// </summary>
    public class UpdateCardSnRequest
    {
    }
}
