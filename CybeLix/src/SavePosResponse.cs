namespace CybeLix
{
    /// <summary>
    /// Reply of BranchClient.SavePos.
    /// </summary>
    public class SavePosResponse
    {
        /// <summary>
        /// 1 no such branch, 2 POS number taken, 3 update failed, anything else saved.
        /// </summary>
        public int State { get; set; }
        public string POSId2 { get; set; }
    }
}
