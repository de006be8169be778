namespace CybeLix
{
    /// <summary>
    /// 触发的基础资料信息
    /// </summary>
    public class KMCommonCustEntity
    {
        /// <summary>
        /// 基础资料
        /// 收银员
        /// </summary>
        public string Oper { get; set; }
    }
}
