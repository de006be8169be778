using System;

namespace CybeLix
{
    /// <summary>
    /// 版本更新
    /// </summary>
    public class GetAllPOSTrancingResponse
    {
        /// <summary>
        /// true有更新
        /// false无更新
        /// </summary>
        public bool UpdateFinished { get; set; }


        /// <summary>
        /// 新的的最后时间
        /// </summary>
        public DateTime NewLastTime { get; set; }
    }
}
