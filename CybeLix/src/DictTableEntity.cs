using System;

namespace CybeLix
{
    /// <summary>
    /// 基础资料表
    /// </summary>
    public class DictTableEntity
    {
        /// <summary>
        /// 基础资料类型
        /// </summary>
        public string itemTypeId { get; set; }
        /// <summary>
        /// 基础资料类型
        /// </summary>
        public string typeId { get; set; }
        /// <summary>
        /// 基础资料项目ID
        /// </summary>
        public string itemId { get; set; }
        /// <summary>
        /// 基础资料项目名称
        /// </summary>
        public string itemName { get; set; }
        /// <summary>
        /// 主键ID
        /// </summary>
        public Int32? sid { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 字典类型, 选项ID, 选项名称 and 流水号 as the sync list sends them
        /// </summary>
        public string DictType { get; set; }
        public string OptionId { get; set; }
        public string OptionName { get; set; }
        public int FlowId { get; set; }
    }
}
