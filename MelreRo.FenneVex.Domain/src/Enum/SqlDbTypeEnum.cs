/*
 * Names twelve SQL column data types with fixed codes 0 to 11, with Integer (4) and Int (5) kept
 * as separate entries.
 */
using System;

namespace MelreRo.FenneVex.Domain.Enum
{
    /// <summary>
    /// 概述：数据类型
    /// 编码标识：SqlDbTypeEnum
    /// 创建时间：2015/6/29
    /// </summary>
    public enum SqlDbTypeEnum
    {
        Char = 0,
        DateTime = 1,
        Decimal = 2,
        Float = 3,
        Integer = 4,
        Int =5,
        Money = 6,
        NVarChar = 7,
        Real = 8,
        VarChar = 9,
        Text = 10,
        NText = 11,
    }
}
