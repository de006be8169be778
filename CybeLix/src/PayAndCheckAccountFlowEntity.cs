namespace CybeLix
{
    /// <summary>
    /// Returned by RetailClient.InsertPayAndCheckAccountFlowByPos; nothing reads its members.
    /// </summary>
    public class PayAndCheckAccountFlowEntity
    {
    }
}
