namespace CybeLix
{
    /// <summary>
    /// Sent by RetailClient.InsertPayAndCheckAccountFlowByPos; nothing reads its members.
    /// </summary>
    public class InsertPayAndCheckAccountFlowByPosRequest
    {
    }
}
