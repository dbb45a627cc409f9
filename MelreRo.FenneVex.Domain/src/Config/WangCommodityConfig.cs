/*
 * Holds single-item settings: a print name, customer and shop mode flags, an Alipay PID, and the
 * WangCommodityStore of the logged-in account.
 */
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Domain.Config
{
    public class WangCommodityConfig
    {
        /// <summary>
        /// 单品名称--打印用
        /// </summary>
        public string PrintName { get; set; }

        /// <summary>
        /// 启用客户模式
        /// </summary>
        public bool IsCustomer { get; set; }

        /// <summary>
        /// 启用商户模式
        /// </summary>
        public bool IsShoper { get; set; }

        /// <summary>
        /// Starts empty; Store below has no initializer and stays null until assigned.
        /// </summary>
        string aliPID = string.Empty;

        /// <summary>
        /// 单品所属户主支付宝账号 PID
        /// </summary>
        public string AliPID
        {
            get { return aliPID; }
            set { aliPID = value; }
        }

        WangCommodityStore store;
        /// <summary>
        /// 当前登录账户信息配置
        /// </summary>
        public WangCommodityStore Store
        {
            get { return store; }
            set { store = value; }
        }
    }
}
