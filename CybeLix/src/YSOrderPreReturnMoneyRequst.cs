namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.OrderPreReturnMoney; nothing reads its members.
    /// </summary>
    public class YSOrderPreReturnMoneyRequst
    {
    }
}
