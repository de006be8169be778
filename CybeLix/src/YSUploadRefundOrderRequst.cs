namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.UploadRefundOrder and others; nothing reads its members.
    /// </summary>
    public class YSUploadRefundOrderRequst
    {
    }
}
