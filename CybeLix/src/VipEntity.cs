namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.GetVipEntityList; nothing reads its members.
    /// </summary>
    public class VipEntity
    {
    }
}
