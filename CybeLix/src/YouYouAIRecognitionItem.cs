namespace CybeLix
{
    /// <summary>
    /// Returned by ItemClient.GetYouYouAIItem; nothing reads its members.
    /// </summary>
    public class YouYouAIRecognitionItem
    {
    }
}
