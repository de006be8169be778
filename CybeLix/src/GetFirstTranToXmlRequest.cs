namespace CybeLix
{
    /// <summary>
    /// Sent by ItemClient.GetFirstTranToXml; nothing reads its members.
    /// </summary>
    public class GetFirstTranToXmlRequest
    {
    }
}
