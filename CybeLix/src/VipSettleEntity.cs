namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.VipSettleExec; nothing reads its members.
    /// </summary>
    public class VipSettleEntity
    {
    }
}
