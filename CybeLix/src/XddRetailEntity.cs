namespace CybeLix
{
    /// <summary>
    /// Sent by XddClient.InsertXddRetailEntity, returned by XddClient.InsertXddRetailEntity; nothing reads its members.
    /// </summary>
    public class XddRetailEntity
    {
    }
}
