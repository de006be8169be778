namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.ReturnSmallChangeByVipId; nothing reads its members.
    /// </summary>
    public class ReturnSmallChangeByVipIdRequest
    {
    }
}
