namespace CybeLix
{
    /// <summary>
    /// Returned by BranchClient.GetBranchManageScopeEntity; nothing reads its members.
    /// </summary>
    public class BranchManageScopeEntity
    {
    }
}
