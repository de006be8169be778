using System;

namespace CybeLix
{
    /// <summary>
    /// 系统快捷键
    /// </summary>
    public class SysHotKeyConfigEntity
    {
        /// <summary>
        /// 备注
        /// </summary>
        public string comments { get; set; }
        /// <summary>
        /// 快捷键KEY
        /// </summary>
        public string func { get; set; }

        /// <summary>
        /// 流程ID
        /// </summary>
        public Int32 flowId { get; set; }
        /// <summary>
        /// 快捷键映射
        /// </summary>
        public string keyCode { get; set; }
        /// <summary>
        /// 快捷键名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 快捷键映射
        /// </summary>
        public string parentCode { get; set; }        
    }
}
