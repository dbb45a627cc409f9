// Stand-in for the maker's coupon business module "卡券营销" (PlugIn.CardCoupon.dll, namespace
// MelreRo.FenneVex.Plugin.CardCoupon), outside code that is not in this repository: the main window
// loads it from PlugIns\CardCoupon\ through IPlugIn and shows its screen, which verifies coupon codes
// through the program's CardCouponsService (with the slip and the local verify record) and lists
// the local verify records and the coupon logs.
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using MelreRo.FenneVex.PluginApi;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelreRo.FenneVex.Plugin.CardCoupon
{
    /// <summary>
    /// 卡券营销插件入口
    /// </summary>
    public class CardCouponPlugIn : StandInPlugIn<CardCouponPlugInFrm>
    {
    }

    /// <summary>
    /// 卡券营销：核销券码并打印核销小票，本地核销记录，卡券记录
    /// </summary>
    public class CardCouponPlugInFrm : StandInModuleFrm
    {
        /// <summary>
        /// 各类券在本地核销记录里的写法（CardCouponsRepository 按它查本地流水）
        /// </summary>
        private static readonly Dictionary<CardCouponsTypeEnum, string> LocalPassTypes = new Dictionary<CardCouponsTypeEnum, string>
        {
            [CardCouponsTypeEnum.PlatPass] = "platPass", [CardCouponsTypeEnum.AliPass] = "alipass", [CardCouponsTypeEnum.Wxpass] = "wxpass",
            [CardCouponsTypeEnum.TGpass] = "tgPass", [CardCouponsTypeEnum.SCTGpass] = "sctgPass",
        };

        private readonly CardCouponsRepository _cardCouponsRepository = new CardCouponsRepository(new CommonResultRepository());
        private readonly CardCouponsService _cardCouponsService;

        public CardCouponPlugInFrm(IAppContext appContext) : base(appContext, "CardCouponPlugInFrm")
        {
            _cardCouponsService = new CardCouponsService(_cardCouponsRepository, _cardCouponsRepository);

            var cmbType = Choice();
            cmbType.DataSource = LocalPassTypes.Keys.ToList();
            var txtCode = Box(160);
            AddJob("核销", Caption("类型"), cmbType, Caption("券码"), txtCode, Act("核销", () => Verify((CardCouponsTypeEnum)cmbType.SelectedItem, txtCode.Text.Trim())));

            AddJob("本地核销记录", Act("今日", () =>
            {
                var records = _cardCouponsService.GetVerifyCodeListForAccount(UnixTimeUtil.GetUnixTime(DateTime.Today).ToString(), UnixTimeUtil.GetUnixTime(DateTime.Today.AddDays(1)).ToString());
                Show("今日核销记录：" + (records == null ? "读取失败" : JsonHelper.Serialize(records)));
            }));

            AddJob("卡券记录",
                Act("平台券", () => Show("平台券发放记录", _cardCouponsService.GetCardCouponsList(FirstPage()))),
                Act("支付宝券", () => Show("支付宝券记录", _cardCouponsService.GetAliPassLogList(FirstPage()))),
                Act("微信券", () => Show("微信券记录", _cardCouponsService.GetWxPassLogList(FirstPage()))),
                Act("团购券", () => Show("团购券记录", _cardCouponsService.GetTGPassLogList(FirstPage()))),
                Act("商城团购券", () => Show("商城团购券记录", _cardCouponsService.GetSCTGPassLogList(FirstPage()))));
        }

        private static Page FirstPage()
        {
            return new Page { CurrentPage = 1, PageSize = 20 };
        }

        /// <summary>
        /// 核销券码：服务器核销成功后记入本地核销记录（已记过的券码更新核销时间和已用次数），再打印核销小票
        /// </summary>
        private void Verify(CardCouponsTypeEnum type, string code)
        {
            var verified = _cardCouponsService.VerifyCardCoupons(type, code);
            if (!Show("核销", verified))
                return;
            int now = UnixTimeUtil.GetUnixTime(DateTime.Now);
            if (_cardCouponsService.AddVerifyCodeItem(new VerifyCode { VCode = code, Status = 0, PassType = LocalPassTypes[type], UseTime = now, Num = 1, FNum = 1 }) == 0)
            {
                var stored = _cardCouponsRepository.GetVerifyCodeDetailByCode(code);
                if (stored != null)
                {
                    stored.UseTime = now;
                    stored.FNum += 1;
                    _cardCouponsService.UpdateVerifyCodeItem(stored);
                }
            }
            var printed = _cardCouponsService.PrintVoucher(verified.Data, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            Show("打印核销小票：" + (printed.Result == ResultCode.Success ? "成功" : printed.Message));
        }
    }
}
