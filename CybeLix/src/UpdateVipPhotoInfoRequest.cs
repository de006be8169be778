namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.UpdateVipPhotoInfo; nothing reads its members.
    /// </summary>
    public class UpdateVipPhotoInfoRequest
    {
    }
}
