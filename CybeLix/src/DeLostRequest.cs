namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.DeLost; nothing reads its members.
    /// </summary>
    public class DeLostRequest
    {
    }
}
