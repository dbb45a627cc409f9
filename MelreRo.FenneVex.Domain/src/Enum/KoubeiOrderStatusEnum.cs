/*
 * Order states numbered 0 to 4, running from ToBeConfirmed through ConfirmNo, ConfirmDish and
 * Finish to Cancel.
 */
using System;

namespace MelreRo.FenneVex.Domain.Enum
{
    /// <summary>
    /// 概述：口碑订单状态
    /// 编码标识：KoubeiOrderStatusEnum
    /// </summary>
    public enum KoubeiOrderStatusEnum
    {
        ToBeConfirmed = 0,
        ConfirmNo = 1,
        ConfirmDish = 2,
        Finish = 3,
        Cancel = 4,
    }
}
