/*
 * Two string checks by regular expression: money amounts and URL query delimiters.
 */
using System.Text.RegularExpressions;

namespace MelreRo.FenneVex.Common
{
    /// <summary>
    /// 正则校验
    /// </summary>
    public static class RegexUtil
    {
        /// <summary>
        /// 金额：非负数，最多两位小数，如 12、12.5、12.50
        /// </summary>
        public static bool IsMoney(this string str)
        {
            // The string is trimmed before matching, so " 12.5 " passes, while "-1", "1." and
            // "1.234" fail.
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str.Trim(), @"^\d+(\.\d{1,2})?$");
        }

        /// <summary>
        /// 是否含 URL 参数中的特殊字符 = ? &amp;
        /// </summary>
        public static bool IsURLSpecialChar(string str)
        {
            // Any one of =, ? or & anywhere in the string is enough. Null or empty gives false.
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, "[=?&]");
        }
    }
}
