namespace CybeLix
{
    /// <summary>
    /// Sent by UtilClient.AddMacAddReq; nothing reads its members.
    /// </summary>
    public class AddMacAddReqRequest
    {
    }
}
