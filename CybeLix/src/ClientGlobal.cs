namespace CybeLix
{
    /// <summary>
    /// Shared settings read by every client call; BaseAddress must be set before any request is
    /// made.
    /// </summary>
    public class ClientGlobal
    {
        public static string BaseAddress { get; set; }

        public const string SysCode = "";

    }
}
