namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.GetVipConsumeItem; nothing reads its members.
    /// </summary>
    public class VipConsumeItemEntity
    {
    }
}
