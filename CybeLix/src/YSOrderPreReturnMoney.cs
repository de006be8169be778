namespace CybeLix
{
    /// <summary>
    /// Returned by VipClient.OrderPreReturnMoney; nothing reads its members.
    /// </summary>
    public class YSOrderPreReturnMoney
    {
    }
}
