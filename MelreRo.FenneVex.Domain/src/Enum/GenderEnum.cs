/*
 * Gender codes numbered 0 to 3, from None through Male and Female to Secrecy, marked as flags.
 */
using System;

namespace MelreRo.FenneVex.Domain.Enum
{
    /// <summary>
    /// 概述：性别
    /// 编码标识：GenderEnum
    /// 创建时间：2015/5/16
    /// </summary>
    [Flags]
    public enum GenderEnum
    {
        None = 0,
        Male = 1,
        Female = 2,
        Secrecy = 3,
    }
}
