namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.GetShowSuperVipGift; nothing reads its members.
    /// </summary>
    public class VipClsShowGift
    {
    }
}
