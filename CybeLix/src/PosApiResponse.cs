/*
 * Envelope with a lowercase code and Data but no message field.
 */
namespace CybeLix
{
    public class PosApiResponse<T>
    {
        /// <summary>
        /// 1操作成功，0操作失败，-1异常错误
        /// </summary>
        public int code { get; set; }

        public T Data { get; set; }
    }
}
