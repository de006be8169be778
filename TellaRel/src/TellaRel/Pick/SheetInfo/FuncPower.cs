namespace TellaRel.Pick.SheetInfo
{
    /// <summary>
    /// Per-document permission flags; each defaults to false until set.
    /// </summary>
    public class FuncPower
    {
        /// <summary>
        /// 保存功能
        /// </summary>
        public bool CanSave { set; get; }
        /// <summary>
        /// 审批功能
        /// </summary>
        public bool CanApprove { set; get; }
        /// <summary>
        /// 打印功能
        /// </summary>
        public bool CanPrint { set; get; }
    }
}
