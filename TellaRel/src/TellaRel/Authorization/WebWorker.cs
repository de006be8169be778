/*
 * Sends a blocking HTTP GET and returns the body decoded as UTF-8. Any failure is logged through
 * LogRecorder and returned as "", so a caller cannot tell an empty body from an error.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using PriroVex;

namespace TellaRel.Authorization
{
    /// <summary>
    /// 简单的 HTTP 请求
    /// </summary>
    public static class WebWorker
    {
        /// <summary>
        /// GET 请求，返回应答正文；超时或出错时记日志并返回空串
        /// </summary>
        public static string CreateGetHttpResponse(string url, int timeout)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                // HttpWebRequest.Timeout is in milliseconds and covers getting the response.
                request.Timeout = timeout;
                // GetResponse throws WebException for non-success status codes, so those also end
                // in the catch and return "".
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    return reader.ReadToEnd();
            }
            catch (Exception ex)
            {
                LogRecorder.AddExceptionRec("WebWorker", "CreateGetHttpResponse", url, ex.Message, ex);
                return "";
            }
        }
    }
}
