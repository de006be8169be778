namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.GetVipBaseIntegralEntityList; nothing reads its members.
    /// </summary>
    public class VipBaseIntegralEntity
    {
    }
}
