namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.GetVipReferComSettingEntityList; nothing reads its members.
    /// </summary>
    public class VipReferComSettingEntity
    {
    }
}
