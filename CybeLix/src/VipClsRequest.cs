namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.GetVipCls; nothing reads its members.
    /// </summary>
    public class VipClsRequest
    {
    }
}
