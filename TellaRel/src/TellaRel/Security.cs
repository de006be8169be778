using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TellaRel
{
    /// <summary>
    /// DES 与 3DES 加解密
    /// </summary>
    public static class Security
    {
        /// <summary>
        /// DES（CBC）加密，密钥取 key 的 UTF-8 前 8 字节（不足补 0），向量同密钥；结果为 Base64
        /// </summary>
        public static string EncryptDES(string src, string key)
        {
            using (DESCryptoServiceProvider des = NewDes(key))
                return Convert.ToBase64String(Transform(des.CreateEncryptor(), Encoding.UTF8.GetBytes(src)));
        }

        /// <summary>
        /// EncryptDES 的解密
        /// </summary>
        public static string DecryptDES(string src, string key)
        {
            using (DESCryptoServiceProvider des = NewDes(key))
                return Encoding.UTF8.GetString(Transform(des.CreateDecryptor(), Convert.FromBase64String(src)));
        }

        /// <summary>
        /// 3DES（ECB，PKCS7）加密；密钥须为 16 或 24 字节，否则返回 null
        /// </summary>
        public static byte[] Des3EncodeECB(byte[] data, byte[] key)
        {
            try
            {
                using (TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider { Key = key, Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 })
                    return Transform(des.CreateEncryptor(), data);
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        /// <summary>
        /// 3DES（ECB，PKCS7）解密
        /// </summary>
        public static byte[] Des3DecodeECB(byte[] data, byte[] key)
        {
            using (TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider { Key = key, Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 })
                return Transform(des.CreateDecryptor(), data);
        }

        private static DESCryptoServiceProvider NewDes(string key)
        {
            byte[] bytes = new byte[8];
            byte[] keyBytes = Encoding.UTF8.GetBytes(key ?? "");
            Array.Copy(keyBytes, bytes, Math.Min(8, keyBytes.Length));
            return new DESCryptoServiceProvider { Key = bytes, IV = bytes, Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7 };
        }

        private static byte[] Transform(ICryptoTransform transform, byte[] data)
        {
            using (transform)
            using (MemoryStream stream = new MemoryStream())
            {
                using (CryptoStream crypto = new CryptoStream(stream, transform, CryptoStreamMode.Write))
                    crypto.Write(data, 0, data.Length);
                return stream.ToArray();
            }
        }
    }
}
