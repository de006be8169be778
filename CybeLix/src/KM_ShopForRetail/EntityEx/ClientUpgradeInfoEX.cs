/*
 * Serializable data holder with ClientVersion, CustId, BranchId and the full-upgrade byte total
 * FullByte; the constructor sets nothing.
 */
using System;

namespace KM_ShopForRetail.EntityEx
{
    /// <summary>
    /// 客户端升级文件信息信息
    /// </summary>
    [Serializable]
    public class ClientUpgradeInfoEX
    {
        public ClientUpgradeInfoEX() : base()
        {
        }

        /// <summary>
        /// 全量总大小
        /// </summary>
        public long FullByte { get; set; }
        public string ClientVersion { get; set; }
        public string CustId { get; set; }
        public string BranchId { get; set; }
    }
}
