namespace CybeLix
{
    /// <summary>
    /// POS信息
    /// </summary>
    public class ClientPosInfo
    {
        /// <summary>
        /// ServerVersion starts as an empty ServerInfo so callers can read its fields without a
        /// null check.
        /// </summary>
        public ClientPosInfo():base()
        {
            this.ServerVersion = new ServerInfo();
        }

        /// <summary>
        /// 更新状态
        /// Pending 等待相关协助部 数据备份中
        /// UpgradeFinish 完成
        /// LastUpgradeNotFinish 上次的更新还没有完成
        /// VersionNoSuit 客户端版本无法升级，或者有重大的BUG,办理降级处理
        /// Closed  此连锁关闭系统
        /// </summary>
        public string CanUpgrade;

        /// <summary>
        /// 客户端版本
        /// </summary>
        public string ClientVersion;

        /// <summary>
        /// 当前更新的服务器版本信息
        /// </summary>
        public ServerInfo ServerVersion;

        /// <summary>
        /// 更新描述
        /// </summary>
        public string UpgradeFileDescript;

        /// <summary>
        /// 更新状态描述
        /// </summary>
        public string UpgradeStatus;
    }
}
