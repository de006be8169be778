namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.GetVipCls and others; nothing reads its members.
    /// </summary>
    public class VipClsEntity
    {
    }
}
