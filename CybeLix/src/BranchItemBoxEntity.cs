namespace CybeLix
{
    /// <summary>
    /// Returned by ItemClient.GetBranchItemBoxEntityList; nothing reads its members.
    /// </summary>
    public class BranchItemBoxEntity
    {
    }
}
