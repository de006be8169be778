namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.ReturnCard; nothing reads its members.
    /// </summary>
    public class ReturnCardRequest
    {
    }
}
