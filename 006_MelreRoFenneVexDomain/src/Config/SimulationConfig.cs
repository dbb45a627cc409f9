using System;
namespace MelreRo.FenneVex.Domain.Config
{
    /// <summary>
    /// 模拟器配置
    /// </summary>
    public class SimulationConfig
    {
        /// <summary>
        /// 模拟器类型
        /// </summary>
        public ActionType Type { get; set; }

        /// <summary>
        /// 执行坐标位置
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// 执行键值
        /// </summary>
        public string KeyCode { get; set; }

        /// <summary>
        /// 频率时间
        /// </summary>
        public int Frequency { get; set; }
    }
}
