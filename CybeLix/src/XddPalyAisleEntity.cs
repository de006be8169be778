namespace CybeLix
{
    /// <summary>
    /// Returned by XddClient.ErpQueryPlay; nothing reads its members.
    /// </summary>
    public class XddPalyAisleEntity
    {
    }
}
