namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.GetCardProperties; nothing reads its members.
    /// </summary>
    public class YsCardPropertiesResult
    {
    }
}
