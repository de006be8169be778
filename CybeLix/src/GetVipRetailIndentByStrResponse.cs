namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.GetVipRetailIndentByStr; nothing reads its members.
    /// </summary>
    public class GetVipRetailIndentByStrResponse
    {
    }
}
