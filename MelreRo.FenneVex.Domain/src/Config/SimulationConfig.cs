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

        /// <summary>
        /// 支付类型：1微信支付，2支付宝支付，3牡丹卡，4信用卡，5银联卡，6现金，7餐卡
        /// </summary>
        public string SimulationType { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public string SimulationMoney { get; set; }

        /// <summary>
        /// 摇杆号
        /// </summary>
        public string SimulationGoods { get; set; }

        /// <summary>
        /// 数量（执行次数）
        /// </summary>
        public int Repeat { get; set; }
    }
}
