/*
 * Turns an int into the name of a member of an enum type.
 */
using System;

namespace Quanerel.Core.Helper
{
    /// <summary>
    /// 枚举值的显示文本
    /// </summary>
    public static class Translator
    {
        /// <summary>
        /// 返回枚举成员名；不是成员的值返回其数字
        /// </summary>
        public static string Translate<TEnum>(int value)
        {
            // In FilterResult, 0 belongs to both OK and Stable, and only one of those names is
            // returned.
            return Enum.GetName(typeof(TEnum), value) ?? value.ToString();
        }
    }
}
