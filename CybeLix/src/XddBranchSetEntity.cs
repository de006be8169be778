namespace CybeLix
{
    /// <summary>
    /// Sent by XddClient.UpLoadXddBranchSet, returned by XddClient.GetXddBranchSet; nothing reads its members.
    /// </summary>
    public class XddBranchSetEntity
    {
    }
}
