using System;
using System.Globalization;

namespace Quanerel.Core
{
    /// <summary>
    /// 类型转换与字符串辅助方法
    /// </summary>
    public static class BaseUtil
    {
        private static bool IsNull(object value)
        {
            return value == null || value == DBNull.Value;
        }

        /// <summary>
        /// 转为字符串：null 与 DBNull 为 ""，从不返回 null
        /// </summary>
        public static string VarToStr(this object value)
        {
            return IsNull(value) ? "" : (value.ToString() ?? "");
        }

        /// <summary>
        /// 转为字符串，空值时返回默认值
        /// </summary>
        public static string VarToStr(object value, string defaultValue)
        {
            // Only an empty result is replaced, so a value of a single space is returned as that
            // space, not as the default.
            string s = VarToStr(value);
            return s.Length == 0 ? defaultValue : s;
        }

        /// <summary>
        /// 转为整数：空值或不能识别的文本为 0，小数截去小数部分
        /// </summary>
        public static int VarToInt(object value)
        {
            return VarToInt(value, 0);
        }

        /// <summary>
        /// 转为整数，空值或不能识别时返回默认值
        /// </summary>
        public static int VarToInt(object value, int defaultValue)
        {
            if (IsNull(value))
            {
                return defaultValue;
            }
            // Strings are excluded here so they take the trimmed invariant parse below; bool also
            // takes this path, and true gives 1.
            if (value is IConvertible && !(value is string))
            {
                // Truncation goes toward zero: 12.9 gives 12 and -3.7 gives -3.
                return (int)Math.Truncate(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            }
            double d;
            // NumberStyles.Any accepts group separators and parentheses, so "1,234.5" gives 1234
            // and "(5)" gives -5.
            if (double.TryParse(value.ToString().Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out d))
            {
                return (int)Math.Truncate(d);
            }
            return defaultValue;
        }

        /// <summary>
        /// 转为浮点数：空值为 0，不是数字的文本抛出 FormatException
        /// </summary>
        public static double VarToFloat(object value)
        {
            if (IsNull(value))
            {
                return 0;
            }
            if (value is IConvertible && !(value is string))
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            string s = value.ToString().Trim();
            // Text made only of spaces trims to empty and gives 0 instead of an exception.
            return s.Length == 0 ? 0 : double.Parse(s, NumberStyles.Any, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 转为布尔值："True"/"1" 为真，其余（含空值）为假
        /// </summary>
        public static bool VarToBool(object value)
        {
            if (IsNull(value))
            {
                return false;
            }
            if (value is bool)
            {
                return (bool)value;
            }
            string s = value.ToString().Trim();
            // Numbers are judged by their text, so the int 1 is true, 2 is false, and "yes" is
            // false.
            return s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 转为日期：空值或不能识别时为 DateTime.MinValue
        /// </summary>
        public static DateTime VarToDate(object value)
        {
            if (IsNull(value))
            {
                return DateTime.MinValue;
            }
            if (value is DateTime)
            {
                return (DateTime)value;
            }
            DateTime d;
            // Parsing uses the invariant culture, so text in a local day-first format can fail to
            // parse and give MinValue.
            return DateTime.TryParse(value.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : DateTime.MinValue;
        }

        /// <summary>
        /// 是否为空（null、"" 或只有空白）
        /// </summary>
        public static bool IsEmpty(string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// 取出 "[编号]名称" 中的编号；没有方括号时原样返回
        /// </summary>
        public static string DecodeKeyAsStr(string text)
        {
            string s = VarToStr(text);
            int start = s.IndexOf('[');
            // When there is no '[', start is -1, so the search for ']' begins at index 0, which is
            // still valid.
            int end = s.IndexOf(']', start + 1);
            // "[01]Apple" gives "01", "[]" gives an empty string, and "x]y" is returned whole.
            return start >= 0 && end > start ? s.Substring(start + 1, end - start - 1) : s;
        }
    }
}
