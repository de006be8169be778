namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.GetVipMultipleIntegralEntityList; nothing reads its members.
    /// </summary>
    public class VipMultipleIntegralEntity
    {
    }
}
