namespace TellaRel
{
    /// <summary>
    /// 拣货单类型
    /// </summary>
    public enum PickType
    {
        /// <summary>
        /// 普通拣货单
        /// </summary>
        Standard = 1,

        /// <summary>
        /// 生鲜订单单
        /// </summary>
        Fresh = 2,

        /// <summary>
        /// 混合的拣货单
        /// </summary>
        Mix = 3
    }
}
