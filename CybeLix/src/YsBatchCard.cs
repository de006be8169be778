namespace CybeLix
{
    /// <summary>
    /// Sent by VipClient.BatchOpenCard; nothing reads its members.
    /// </summary>
    public class YsBatchCard
    {
    }
}
