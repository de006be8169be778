namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.GetVipClsBranchGrantEntityList; nothing reads its members.
    /// </summary>
    public class VipClsBranchGrantEntity
    {
    }
}
