namespace CybeLix
{
    /// <summary>
    /// Sent by OperatorClient.ChangeOperPwd; nothing reads its members.
    /// </summary>
    public class ChangeOperPwdRequest
    {
    }
}
