namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.TransferYsIntegralRule and others; nothing reads its members.
    /// </summary>
    public class IntegralToBanlanceRequest
    {
    }
}
