namespace CybeLix
{
    /// <summary>
    /// 门店配置
    /// </summary>
    public class ShoubeiBranchSetEntity
    {
        /// <summary>
        /// 该门店的账户余额
        /// </summary>
        public decimal Balance { get; set; }


        /// <summary>
        /// 收呗是否可用
        /// true:可用
        /// false:不可用
        /// </summary>
        public bool ShoubeiAvailable { get; set; }

        /// <summary>
        /// 短信是否可用
        /// true:可用
        /// false:不可用
        /// </summary>
        public bool SmsAvailable { get; set; }
    }
}
