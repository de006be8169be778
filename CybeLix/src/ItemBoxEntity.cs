namespace CybeLix
{
    /// <summary>
    /// Returned by ItemClient.GetItemBoxEntityList; nothing reads its members.
    /// </summary>
    public class ItemBoxEntity
    {
    }
}
