/*
 * Each PickItemData pairs one PickBranchItem with a list of StoreEntity rows, one per store. Each
 * StoreEntity holds that store's pick details: quantities, time, state, print flag, memo and sale
 * flag, keyed by FlowId, SheetId and BranchId.
 */
using PelmeRa_Model;
using System.Collections.Generic;

namespace TellaRel.Pick
{
    /// <summary>
    /// 单条拣货数据
    /// </summary>
    public class PickItemData
    {
        /// <summary>
        /// 拣货条目数据
        /// </summary>
        public PickBranchItem PicEntity { get; set; }
        /// <summary>
        /// 门店拣货数据
        /// </summary>
        public List<StoreEntity> StoreInfo { get; set; }
    }

    /// <summary>
    /// 门店的拣货数据
    /// </summary>
    public class StoreEntity
    {
        /// <summary>
        /// FlowId is a double here, although StoreEntity only stores it.
        /// </summary>
        public double FlowId { get; set; }
        public string SheetId { get; set; }//单号
        public string BranchId { get; set; }
        public string BranchName { get; set; }//门店名称
        public double PickQty { get; set; }//拣货数量
        public double PsQty { get; set; }//配送数量
        public double DiffQty { get; set; }//差异数量
        public string PickTime { get; set; }//拣货时间
        public string PickState { get; set; }//拣货状态
        public string IsPrint { get; set; }
        public string Memo { get; set; }
        public int SaleFlag { get; set; }
    }
}
