using System;
using System.Collections.Generic;

namespace CybeLix
{    
    /// <summary>
    /// 服务器信息
    /// </summary>
    [Serializable]
    public class ServerInfo
    {                
        /// <summary>
        /// 可向下升级的客户端版本列表
        /// </summary>
        public List<string> DownGradeList;

        /// <summary>
        /// 客户端状态
        /// Pending 等待相关协助部门人员进行数据备份中
        /// UpgradeBegin 更新开始了
        /// VersionNoSuit 客户端版本无法升级,或者有重大的BUG,办理降级
        /// Closed 门店关闭系统数据传输 
        /// </summary>
        public string CanUpgrade;

        /// <summary>
        /// 该版本是否可以降级
        /// 0 不可以降级到本版本
        /// 1 可以降级到本版本
        /// </summary>
        public string Downgrade;                

        /// <summary>
        /// 更新文件字节总大小
        /// </summary>
        public long FullByte;

        /// <summary>
        /// 最新版本链接URL
        /// </summary>
        public string GotoUrl;        

        /// <summary>
        /// 服务器版本
        /// </summary>
        public string LatestVersion;        

        /// <summary>
        /// 要更新的文件列表
        /// </summary>
        public List<KMFile> UpgradeFile;

        /// <summary>
        /// 要更新描述
        /// </summary>
        public string UpgradeFileDescript;        

        /// <summary>
        /// 服务器版本 as the upgrade check reports it
        /// </summary>
        public string ServerVersion;

        /// <summary>
        /// 升级文件所在目录 (sic)
        /// </summary>
        public string UpgradeFoder;

        /// <summary>
        /// 升级类型: 99 means an upgrade is ready
        /// </summary>
        public int UpgradeType;
        
    }
}
