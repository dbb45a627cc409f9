using System;

namespace MelreRo.FenneVex.Domain.Enum
{
    /// <summary>
    /// 概述：计算键盘按键标识
    /// 编码标识：ComputeSignEnum
    /// </summary>
    public enum ComputeSignEnum
    {
        /// <summary>
        /// 其他
        /// </summary>
        Ohter = -1,

        /// <summary>
        /// 数字
        /// </summary>
        Number = 0,

        /// <summary>
        /// 小数点
        /// </summary>
        Dot = 1,

        /// <summary>
        /// 确认
        /// </summary>
        Enter = 2,

        /// <summary>
        /// 重置
        /// </summary>
        Reset = 3,

        /// <summary>
        /// 关闭
        /// </summary>
        Close = 4,

        /// <summary>
        /// 退格
        /// </summary>
        Backspace = 5,

        /// <summary>
        /// 删除
        /// </summary>
        Delete = 6,
    }
}
