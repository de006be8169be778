namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.GetVipCreditBranchGrantEntityList; nothing reads its members.
    /// </summary>
    public class VipCreditBranchGrantEntity
    {
    }
}
