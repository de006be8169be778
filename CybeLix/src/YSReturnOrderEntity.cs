namespace CybeLix
{
    /// <summary>
    /// Sent by YSClient.InsertYSReturnOrderEntity, returned by YSClient.InsertYSReturnOrderEntity; nothing reads its members.
    /// </summary>
    public class YSReturnOrderEntity
    {
    }
}
