/*
 * Maps a stored action name to a PayActionType, falling back to ActionToDefault.
 */
using System;

namespace MelreRo.FenneVex.Domain.Enum
{
    public static class PayActionTranslate
    {
        /// <summary>
        /// 工作方式转换器
        /// </summary>
        /// <param name="typeStr"></param>
        /// <returns></returns>
        public static PayActionType Convert(object typeStr)
        {
            // typeStr is an object, and string.Equals(object) matches only a string with exactly
            // the same text, case included; null, other types or "actiontocamera" all leave the
            // ActionToDefault result.
            PayActionType result = PayActionType.ActionToDefault;
            if ("ActionToDefault".Equals(typeStr))//自动工作
            {
                result = PayActionType.ActionToDefault;
            };
            if ("ActionToCamera".Equals(typeStr))//扫描摄像头工作
            {
                result = PayActionType.ActionToCamera;
            }
            if ("ActionToQrCode".Equals(typeStr))//扫描二维码工作
            {
                result = PayActionType.ActionToQrCode;
            }
            if ("ActionToCash".Equals(typeStr))//现金工作
            {
                result = PayActionType.ActionToCash;
            }

            return result;
        }
    }
}
