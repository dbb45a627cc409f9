/*
 * Four payment actions numbered 0 to 3, from ActionToDefault to ActionToCash, marked as flags.
 */
using System;

namespace MelreRo.FenneVex.Domain.Enum
{
    /// <summary>
    /// 
    /// </summary>
    [Flags]
    public enum PayActionType
    {
        ActionToDefault = 0,

        ActionToCamera = 1,

        ActionToQrCode = 2,

        ActionToCash = 3
    }
}
