namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.GetYSVipClsData; nothing reads its members.
    /// </summary>
    public class YSMemberGrade
    {
    }
}
