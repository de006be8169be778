namespace CybeLix
{
    /// <summary>
    /// LOGO表
    /// </summary>
    public class LogoPicEntity
    {
        /// <summary>
        /// 截取的LOGO,从0开始截
        /// </summary>
        public int CutStartSize { get; set; }
        /// <summary>
        /// 截取的LOGO,从0开始截
        /// </summary>
        public int CutEndSize { get; set; }
        /// <summary>
        /// 流程ID,控制全店更新用
        /// </summary>
        public int FlowId { get; set; }
        /// <summary>
        /// LOGO路径
        /// </summary>
        public string LogoPic { get; set; }
        /// <summary>
        /// LOGO路径
        /// </summary>
        public string LogoPicNet { get; set; }
    }
}
