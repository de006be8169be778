using System;
using System.Security.Cryptography;
using System.Text;

namespace CybeLix
{
    /// <summary>
    /// Signs the query text a GET sends (k1=v1&amp;k2=v2 as written into the URL, raw and before
    /// &amp;sign=). The result goes into the URL unescaped, so it is lowercase hex: the MD5 of the
    /// text's UTF-8 bytes. Callers that need the secret put KMConfig.KEY_SECRET in front of the text.
    /// </summary>
    public class SignHelper
    {
        public static string Sign(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                return BitConverter.ToString(hash).Replace("-", "").ToLower();
            }
        }
    }
}
