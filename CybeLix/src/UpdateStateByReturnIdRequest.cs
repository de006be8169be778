namespace CybeLix
{
    /// <summary>
    /// Sent by RetailClient.UpdateStateByReturnId; nothing reads its members.
    /// </summary>
    public class UpdateStateByReturnIdRequest
    {
    }
}
