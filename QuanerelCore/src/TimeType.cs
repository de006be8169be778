namespace Quanerel.Core
{
    /// <summary>
    /// 时间类型（年、月、日、时、分、秒）
    /// </summary>
    public enum TimeType
    {
        /// <summary>
        /// 年
        /// </summary>
        Year,

        /// <summary>
        /// 月
        /// </summary>
        Month,

        /// <summary>
        /// 日
        /// </summary>
        Day,

        /// <summary>
        /// 时
        /// </summary>
        Hour,

        /// <summary>
        /// 分
        /// </summary>
        Minute,

        /// <summary>
        /// 秒
        /// </summary>
        Second
    }
}
