namespace TellaRel.Pick.UserControls
{
    /// <summary>
    /// 门店（或单号）选择行：按门店、按单拣货时选中的门店/单据及其拣货状态
    /// </summary>
    public class BranchCls
    {
        public int RowId { get; set; }
        public string BranchId { get; set; }
        public string BranchName { get; set; }
        public string BranchCode { get; set; }
        public string SheetId { get; set; }
        /// <summary>
        /// 同 PickBranchItem.SaleFlag：总部与非总部的行分开
        /// </summary>
        public int SaleFlag { get; set; }
        /// <summary>
        /// 未拣、部分拣、已拣
        /// </summary>
        public string PickStatus { get; set; }
    }
}
