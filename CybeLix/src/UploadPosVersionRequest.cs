/*
 * Reports the version string that a POS terminal, identified by BranchId and PosId, is running.
 */
namespace CybeLix
{
    /// <summary>
    /// Body of UtilClient.UploadPosVersion.
    /// </summary>
    public class UploadPosVersionRequest
    {
        public string BranchId { get; set; }
        public string CurrentVersion { get; set; }
        public string PosId { get; set; }
    }
}
