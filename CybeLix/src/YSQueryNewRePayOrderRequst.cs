namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.QueryNewRePayOrder; nothing reads its members.
    /// </summary>
    public class YSQueryNewRePayOrderRequst
    {
    }
}
