namespace TellaRel.Pick.Model
{
    /// <summary>
    /// 拣货门店商品数据
    /// </summary>
    public class PickBranchListData
    {
        /// <summary>
        /// 门店Id
        /// </summary>
        public string BranchId { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 缺货状态
        /// </summary>
        public string LackStatus { get; set; }

        /// <summary>
        /// 需求数
        /// </summary>
        public double PsQty { get; set; }

        /// <summary>
        /// 已拣数
        /// </summary>
        public double PickQty { get; set; }

        /// <summary>
        /// 拣货状态，C=待拣货，O=拣货中，P=完成
        /// </summary>
        public string PickState { get; set; }

    }
}
