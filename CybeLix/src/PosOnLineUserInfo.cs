using System;

namespace CybeLix
{
    /// <summary>
    /// 收银员在线信息
    /// </summary>
    public class PosOnLineUserInfo
    {
        /// <summary>
        /// 集团编码
        /// </summary>
        public string custId;

        /// <summary>
        /// 门店ID
        /// </summary>
        public string branchId;

        /// <summary>
        /// 门店名称
        /// </summary>
        public string branchName;

        /// <summary>
        /// 收银机编号
        /// </summary>
        public string posId;

        /// <summary>
        /// 登录收银员时间
        /// </summary>
        public DateTime loginDate;

        /// <summary>
        /// 累计交易金额
        /// </summary>
        public decimal totalSaleAmt;

        /// <summary>
        /// 收银员ID
        /// </summary>
        public string operId;

        /// <summary>
        /// 收银员名称
        /// </summary>
        public string operName;
    }
}
