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
        /// <summary>
        /// 参数ID, 名称, 值, 是否可修改 and 说明 as the sync list sends them
        /// </summary>
        public string Id { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string ModifiableFlag { get; set; }
        public string Description { get; set; }
    }
}
