/*
 * Request body posted by UpgradeClient.CheckUpgradeVersion; the constructor sets ServerVersion to
 * an empty ServerInfo, so it starts non-null.
 */
using System;

namespace CybeLix
{
    /// <summary>
    /// 客户端更新信息
    /// </summary>
    [Serializable]
    public class ClientUpgradeInfo
    {
        public ClientUpgradeInfo() : base()
        {
            this.ServerVersion = new ServerInfo();
        }

        public string CanUpgrade        { get; set; }
        public string ClientVersion     { get; set; }
        public ServerInfo ServerVersion { get; set; }
    }
}
