namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.GetCardExVoByCardId; nothing reads its members.
    /// </summary>
    public class YsCardExVoByCardId
    {
    }
}
