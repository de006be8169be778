namespace CybeLix
{
    /// <summary>
    /// Sent by YSClient.InsertYSOrderEntity, returned by YSClient.InsertYSOrderEntity; nothing reads its members.
    /// </summary>
    public class YSOrderEntity
    {
    }
}
