/*
 * Reply envelope the clients here deserialize into: status Code, Message text and typed Data.
 */
namespace CybeLix
{
    public class ApiResponse<T>
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public T Data { get; set; }
    }
}
