namespace VELTELIX.print
{
    /// <summary>
    /// 小票上文字的打印宽度：半角字符占 1，中文等全角字符占 2
    /// </summary>
    public static class PosBaseUnit
    {
        private static int CharLen(char c)
        {
            return c < 128 ? 1 : 2;
        }

        /// <summary>
        /// 文字的打印宽度
        /// </summary>
        public static int StrLen(string s)
        {
            int len = 0;
            foreach (char c in s ?? "")
            {
                len += CharLen(c);
            }
            return len;
        }

        /// <summary>
        /// 不超过 width 的最长前段
        /// </summary>
        public static string GetSubString(string s, int width)
        {
            int subIndex;
            return GetSubString(s, width, out subIndex);
        }

        /// <summary>
        /// 不超过 width 的最长前段；subIndex 为其余部分开始的字符位置
        /// </summary>
        public static string GetSubString(string s, int width, out int subIndex)
        {
            int len = 0;
            for (subIndex = 0; subIndex < s.Length && len + CharLen(s[subIndex]) <= width; subIndex++)
            {
                len += CharLen(s[subIndex]);
            }
            return s.Substring(0, subIndex);
        }
    }
}
