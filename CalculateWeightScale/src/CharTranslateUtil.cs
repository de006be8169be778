using System.Text;

namespace CalculateWeightScale
{
    /// <summary>
    /// 字符转换: the conversions the serial drivers use on what the scale sends.
    /// </summary>
    static class CharTranslateUtil
    {
        /// <summary>
        /// Upper-case hex of each character with no padding, so STX (0x02) gives "2".
        /// </summary>
        public static string StringToHex(string s)
        {
            StringBuilder hex = new StringBuilder();
            foreach (char c in s ?? string.Empty)
            {
                hex.Append(((int)c).ToString("X"));
            }
            return hex.ToString();
        }

        /// <summary>
        /// ASCII code of a one-character string, "7" gives 0x37.
        /// </summary>
        public static int NumberAsciiValue(string digit)
        {
            return Encoding.ASCII.GetBytes(digit)[0];
        }

        /// <summary>
        /// ASCII bytes of the text; null for null.
        /// </summary>
        public static byte[] StrToAsciiByte(string s)
        {
            return s == null ? null : Encoding.ASCII.GetBytes(s);
        }

        public static string AsciiByteToStr(byte[] b)
        {
            return Encoding.ASCII.GetString(b);
        }
    }
}
