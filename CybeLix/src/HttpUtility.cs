/*
 * Synchronous HTTP helpers over HttpWebRequest that the API clients call. Each method creates a
 * fresh request, sets the timeout in milliseconds and writes any body as UTF-8. It then blocks on
 * GetResponse and reads the whole reply back as a UTF-8 string. Nothing here checks status or
 * content: error statuses and timeouts surface as WebException from GetResponse, and parsing is
 * left to the caller.
 */
using Newtonsoft.Json;
using System;
using Newtonsoft.Json;
using System.Collections.Specialized;
using System.Text;

namespace CybeLix
{
    public class HttpUtility
    {
        /// <summary>
        /// GET请求
        /// </summary>
        /// <param name="timeout">毫秒</param>
        public static string Get(string url, int timeout = 10000)
        {
            // WebRequest.Create throws UriFormatException for a malformed url and
            // NotSupportedException for an unknown scheme.
            System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
            request.Method = "GET";
            // Timeout covers getting the response. Reading the body afterwards falls under
            // ReadWriteTimeout, which is left at its default.
            request.Timeout = timeout;
            using (System.Net.WebResponse response = request.GetResponse())
            {
                // The body is decoded as UTF-8 whatever charset the server declares.
                using (System.IO.StreamReader sr = new System.IO.StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// POST请求
        /// </summary>
        /// <param name="timeout">毫秒</param>
        public static string Post(string url, string content, int timeout = 10000)
        {
            // ContentLength must be the byte count, not the character count: "网点" is 2 characters
            // but 6 UTF-8 bytes.
            byte[] postData = Encoding.UTF8.GetBytes(content);
            System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
            request.Method = "POST";
            request.Timeout = timeout;
            request.ContentType = "application/json";
            request.ContentLength = postData.Length;
            // The whole body has to be written and the stream closed before GetResponse is called.
            System.IO.Stream requestStream = request.GetRequestStream();
            requestStream.Write(postData, 0, postData.Length);
            requestStream.Close();

            using (System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse())
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// POST请求
        /// </summary>
        /// <param name="timeout">毫秒</param>
        public static string AuthorPost(string url, string content, string authorization, int timeout = 10000)
        {
            byte[] postData = Encoding.UTF8.GetBytes(content);
            System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
            request.Method = "POST";
            request.Timeout = timeout;
            // The authorization value is sent exactly as given, with no scheme or encoding added.
            request.Headers.Add("Authorization", authorization);
            request.ContentType = "application/json";
            request.ContentLength = postData.Length;
            System.IO.Stream requestStream = request.GetRequestStream();
            requestStream.Write(postData, 0, postData.Length);
            requestStream.Close();

            using (System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse())
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// POST请求提交表单 application/x-www-form-urlencoded
        /// </summary>
        /// <param name="timeout">毫秒</param>
        public static string PostForm(string url, NameValueCollection postData, int timeout = 10000)
        {
            StringBuilder sb = new StringBuilder();
            // NameValueCollection.Get joins several values for one key with commas, which are then
            // encoded. A null value encodes to nothing and gives "key=".
            foreach (string key in postData.Keys)
            {
                // Keys and values are URL-encoded. The leading '&' on each pair is trimmed
                // afterwards, so {a=1, b=2} becomes "a=1&b=2".
                sb.AppendFormat("&{0}={1}", System.Net.WebUtility.UrlEncode(key), System.Net.WebUtility.UrlEncode(postData.Get(key)));
            }
            // An empty collection gives an empty body with ContentLength 0. Trim removes '&' only
            // at the ends, and encoding turns any '&' inside a key or value into %26, so no pair
            // is cut.
            byte[] requestBytes = System.Text.Encoding.UTF8.GetBytes(sb.ToString().Trim(new char[] { '&' }));

            System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
            request.Method = "POST";
            request.Timeout = timeout;
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = requestBytes.Length;
            System.IO.Stream requestStream = request.GetRequestStream();
            requestStream.Write(requestBytes, 0, requestBytes.Length);
            requestStream.Close();

            using (System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse())
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return sr.ReadToEnd();
                }
            }
        }
    }
}
