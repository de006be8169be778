namespace CybeLix
{
    /// <summary>
    /// Returned by BranchClient.GetBranchManageScopeEntryEntity; nothing reads its members.
    /// </summary>
    public class BranchManageScopeEntryEntity
    {
    }
}
