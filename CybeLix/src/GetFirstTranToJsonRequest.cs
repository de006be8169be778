namespace CybeLix
{
    /// <summary>
    /// Sent by BranchClient.GetUpdateDataToJson and others; nothing reads its members.
    /// </summary>
    public class GetFirstTranToJsonRequest
    {
    }
}
