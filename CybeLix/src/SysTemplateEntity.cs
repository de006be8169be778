using System;

namespace CybeLix
{
    /// <summary>
    /// 单据模板
    /// </summary>
    public class SysTemplateEntity
    {
        /// <summary>
        /// 备注
        /// </summary>
        public string comments { get; set; }
        /// <summary>
        /// 单据模板
        /// </summary>
        public string function { get; set; }
        /// <summary>
        /// 流程ID
        /// </summary>
        public Int32 flowId { get; set; }
        /// <summary>
        /// 模板代码
        /// </summary>
        public string templateNo { get; set; }
    }
}
