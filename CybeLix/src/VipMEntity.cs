namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.GetVipIsPlusMember_Ys and others, returned by VipClient.GetVipBaseInfo and others; nothing reads its members.
    /// </summary>
    public class VipMEntity
    {
    }
}
