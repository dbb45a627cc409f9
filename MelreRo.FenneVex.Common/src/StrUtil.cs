/*
 * Small string helpers: a permission lookup in a comma-separated code list and the payment channel
 * text.
 */
using System;
using System.Linq;

namespace MelreRo.FenneVex.Common
{
    /// <summary>
    /// 字符串工具
    /// </summary>
    public static class StrUtil
    {
        /// <summary>
        /// 权限判断：rule_id 为逗号分隔的权限编码，包含 power 即有权限
        /// </summary>
        public static bool IsPower(int job, string rule_id, string power)
        {
            if (string.IsNullOrEmpty(rule_id) || string.IsNullOrEmpty(power))
            {
                return false;
            }
            // Each code is trimmed and compared whole. For example, rule_id "12, 3" grants power
            // "3" but not "1".
            return rule_id.Split(',').Any(r => r.Trim() == power);
        }

        /// <summary>
        /// 订单的通道类型文本（pay、mybank、fuiou…），空时为空串
        /// </summary>
        public static string GetBankTypeName(object bankType)
        {
            // Any object gives its ToString; an enum value, for example, gives its name.
            return bankType == null ? string.Empty : bankType.ToString();
        }
    }
}
