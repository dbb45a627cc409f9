/*
 * Caches the shop's company, branch and device names after login, together with an integer flag
 * per payment channel, and turns some of those flags into a name-to-bool map.
 */
using System.Collections.Generic;

namespace MelreRo.FenneVex.Domain.Config
{
    //登陆之后商家信息缓存数据
    public class ShopConfig
    {
        /// <summary>
        /// 企业授权帐户名
        /// </summary>
        public string Company { get; set; }

        /// <summary>
        /// 分店商户授权账户名
        /// </summary>
        public string ShopName { get; set; }

        /// <summary>
        /// 分店商户名（分店备注）
        /// </summary>
        public string NickName { get; set; }

        /// <summary>
        /// 终端设备号
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// Each channel flag is an int; GetPayChannelAuthority counts a channel as allowed only
        /// when its value is exactly 1.
        /// </summary>
        public int Ali_C { get; set; }
        public int Best_C { get; set; }
        public int WX_C { get; set; }
        public int BD_C { get; set; }
        public int Uni_C { get; set; }

        public int MS_ALI_C { get; set; }

        public int LOAN_C { get; set; }

        /// <summary>
        /// 获取支付方式348权限
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, bool> GetPayChannelAuthority()
        {
            // Builds a new dictionary on each call with five keys. For example, Ali_C = 1 and WX_C
            // = 2 give alipay true and wx false. MS_ALI_C, LOAN_C and DG_C are not included, and
            // the key "wx" differs from the "wxpay" code that PayType.GetPayMent returns.
            Dictionary<string, bool> returnResult = new Dictionary<string, bool>();
            returnResult.Add("alipay", Ali_C == 1);
            returnResult.Add("wx", WX_C == 1);
            returnResult.Add("bd", BD_C == 1);
            returnResult.Add("best", Best_C == 1);
            returnResult.Add("uni", Uni_C == 1);
            return returnResult;
        }

        public int DG_C { get; set; }
    }
}
