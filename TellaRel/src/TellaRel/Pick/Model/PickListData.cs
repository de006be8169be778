using System;

namespace TellaRel.Pick.Model
{
    /// <summary>
    /// 拣货列表数据
    /// </summary>
    public class PickListData
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 数据Id
        /// </summary>
        public string DataId { get; set; }

        /// <summary>
        /// 数据名称
        /// </summary>
        public string DataName { get; set; }

        /// <summary>
        /// 数据编码
        /// </summary>
        public string DataCode { get; set; }

        /// <summary>
        /// 缺货状态
        /// </summary>
        public string LackStatus { get; set; }

        /// <summary>
        /// 需求数
        /// </summary>
        public double Total { get; set; }

        /// <summary>
        /// 已拣数
        /// </summary>
        public double Already { get; set; }

        /// <summary>
        /// 差异数
        /// </summary>
        public double Diff { get; set; }

        /// <summary>
        /// 品种数
        /// </summary>
        public int ItemCount { get; set; }
    }
}
