/*
 * Wraps the Security class's DES and triple-DES ECB routines for strings; text and key become
 * bytes via the named encoding and triple-DES ciphertext travels as Base64, so Des3DecodeECB needs
 * Des3EncodeECB output with the same key and encoding.
 */
using System;

namespace TellaRel
{
    public class StreamUtil
    {
        public static string Encrypt(string source_str, string flag)
        {
            return Security.EncryptDES(source_str, flag);
        }

        public static string Decrypt(string source_str, string flag)
        {
            return Security.DecryptDES(source_str, flag);
        }

        /// <summary>
        /// 3dse加密
        /// </summary>
        public static string Des3EncodeECB(string data, string key, string encode = "utf-8")
        {
            var encoding = System.Text.Encoding.GetEncoding(encode);
            var str = Security.Des3EncodeECB(encoding.GetBytes(data), encoding.GetBytes(key));
            // A null result from Security returns an empty string instead, since
            // Convert.ToBase64String would throw on null.
            if (str == null)
            {
                return "";
            }
            return Convert.ToBase64String(str);
        }
        /// <summary>
        /// 3des解密
        /// </summary>
        public static string Des3DecodeECB(string data, string key, string encode = "UTF-8")
        {
            var encoding = System.Text.Encoding.GetEncoding(encode);
            // Non-Base64 input throws FormatException here.
            var str = Security.Des3DecodeECB(Convert.FromBase64String(data), encoding.GetBytes(key));
            return encoding.GetString(str);
        }
    }
}
