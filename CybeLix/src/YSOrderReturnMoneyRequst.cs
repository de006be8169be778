namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.OrderReturnMoney; nothing reads its members.
    /// </summary>
    public class YSOrderReturnMoneyRequst
    {
    }
}
