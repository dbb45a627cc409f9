using System;

namespace MelreRo.FenneVex.Domain.Enum
{
    /// <summary>
    /// 概述：保存配置数据
    /// 编码标识：SaveConfigEnum
    /// 创建时间：2015/7/29
    /// </summary>
    public enum SaveConfigEnum
    {
        /// <summary>
        /// 程序配置
        /// </summary>
        SaveProgramConfig = 0,

        /// <summary>
        /// 打印机配置
        /// </summary>
        SavePrintConfig = 1,

        /// <summary>
        /// 导航配置
        /// </summary> 
        SaveNavigateConfig = 2,

        /// <summary>
        /// 打印模板配置
        /// </summary>
        SavePrintTempletConfig = 3,

        /// <summary>
        /// 在线订单配置
        /// </summary>
        SaveOnlineOrderPrintConfig = 4,

        /// <summary>
        /// 代理配置
        /// </summary>
        SaveProxyConfig = 5,

        /// <summary>
        /// 模拟操作配置
        /// </summary>
        SaveSimulateActionConfig = 6,

        /// <summary>
        /// 独立打印机配置
        /// </summary>
        SaveSeparatePrintConfig = 7,
    }
}
