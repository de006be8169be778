namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.VipResetPW; nothing reads its members.
    /// </summary>
    public class VipResetPWRequest
    {
    }
}
