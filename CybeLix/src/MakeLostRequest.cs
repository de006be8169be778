namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.MakeLost; nothing reads its members.
    /// </summary>
    public class MakeLostRequest
    {
    }
}
