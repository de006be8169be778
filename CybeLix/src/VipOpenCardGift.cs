namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.GetVipOpenCardGift; nothing reads its members.
    /// </summary>
    public class VipOpenCardGift
    {
    }
}
