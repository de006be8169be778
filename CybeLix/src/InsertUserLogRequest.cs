namespace CybeLix
{
    /// <summary>
    /// 插入收呗操作日志
    /// </summary>
    public class InsertUserLogRequest
    {
        /// <summary>
        /// 业务显示标识
        /// </summary>
        public string busId;


        /// <summary>
        /// 门店ID
        /// </summary>
        public string branchId;


        /// <summary>
        /// 门店名称
        /// </summary>
        public string branchName;


        /// <summary>
        /// 客户端IP
        /// </summary>
        public string clientIp;


        /// <summary>
        /// 客户端MAC
        /// </summary>
        public string clientMac;

        /// <summary>
        /// Sent with the log request as is; the name must match what the server reads, since public
        /// fields are serialized by name.
        /// </summary>
        public string lastOptionsetStr;

        /// <summary>
        /// 集团ID
        /// </summary>
        public string companyId;


        /// <summary>
        /// 收银员ID
        /// </summary>
        public string operId;


        /// <summary>
        /// 收银员名称
        /// </summary>
        public string operName;


        /// <summary>
        /// 操作说明
        /// </summary>
        public string operStr;


        /// <summary>
        /// POSID
        /// </summary>
        public string posId;
    }
}
