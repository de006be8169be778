namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.GetVipPhotoEntityList and others; nothing reads its members.
    /// </summary>
    public class VipPhotoEntity
    {
    }
}
