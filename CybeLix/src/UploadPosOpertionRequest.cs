/*
 * One POS operation-log record sent to the server. Every field is a string, and the time arrives
 * already formatted.
 */
namespace CybeLix
{
    /// <summary>
    /// POS操作日志: body of BranchClient.UploadPosOpertion.
    /// </summary>
    public class UploadPosOpertionRequest
    {
        public string MachineIP { get; set; }
        public string MachineName { get; set; }
        public string OpertionContent { get; set; }
        public string OpertionId { get; set; }
        public string OpertionPattern { get; set; }
        /// <summary>
        /// "yyyy-MM-dd HH:mm:ss"
        /// </summary>
        public string OpertionTime { get; set; }
        public string OpertionType { get; set; }
        /// <summary>
        /// PosId and BranchId identify the terminal, the same pair UploadPosVersionRequest uses.
        /// </summary>
        public string PosId { get; set; }
        public string BranchId { get; set; }
    }
}
