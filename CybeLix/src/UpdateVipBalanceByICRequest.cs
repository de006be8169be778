namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.UpdateVipBalanceByIC; nothing reads its members.
    /// </summary>
    public class UpdateVipBalanceByICRequest
    {
    }
}
