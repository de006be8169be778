namespace CybeLix
{
    /// <summary>
    /// Returned by ItemClient.GetItemBranchEntityList; nothing reads its members.
    /// </summary>
    public class ItemBranchEntity
    {
    }
}
