namespace CybeLix
{
    /// <summary>
    /// Returned by RetailClient.GetDoubleScreenFileEntity; nothing reads its members.
    /// </summary>
    public class DoubleScreenFileEntity
    {
    }
}
