namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.WSRegionVipInfo; nothing reads its members.
    /// </summary>
    public class WSRegionVipInfoRequest
    {
    }
}
