using System;

namespace CybeLix
{
    /// <summary>
    /// 系统参数
    /// </summary>
    public class SysSettingEntity
    {

        /// <summary>
        /// 流程ID
        /// </summary>
        public  Int32 flowId { get; set; }
        /// <summary>
        /// 系统参数说明
        /// </summary>
        public string settingName { get; set; }
        /// <summary>
        /// 系统参数值
        /// </summary>
        public string settingVal { get; set; }
    }
}
