namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.UploadOrder and others; nothing reads its members.
    /// </summary>
    public class YSUploadOrderRequst
    {
    }
}
