// Stand-in for the maker's member business module "会员管理" (PlugIn.Member.dll, namespace
// MelreRo.FenneVex.Plugin.Member), outside code that is not in this repository: the main window
// loads it from PlugIns\Member\ through IPlugIn and shows its screen, which does the member jobs
// through the program's MemberService: find, register and edit members, check the pay password,
// recharge, points, coupons, the member logs and the quick-consume hotkey the main window reads.
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.PluginApi;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Plugin.Member
{
    /// <summary>
    /// 会员管理插件入口
    /// </summary>
    public class MemberPlugIn : StandInPlugIn<MemberPlugInFrm>
    {
    }

    /// <summary>
    /// 会员管理：查找、注册、绑卡、支付密码、充值、充次、积分、发券、记录、快捷消费热键
    /// </summary>
    public class MemberPlugInFrm : StandInModuleFrm
    {
        /// <summary>
        /// 主窗体注册会员快捷消费热键所用的编号（MainFrm.InitData）
        /// </summary>
        private const int QuickConsumeHotKeyId = 3;

        private readonly MemberService _memberService = MemberService.Instance;

        /// <summary>
        /// 当前会员：查找或注册到的那一位，其余业务都对他做
        /// </summary>
        private MemberInfo _member;

        public MemberPlugInFrm(IAppContext appContext) : base(appContext, "MemberPlugInFrm")
        {
            var txtKeyword = Box(120);
            AddJob("会员", Caption("卡号/手机/姓名"), txtKeyword, Act("查找", () => Find(txtKeyword.Text.Trim())));

            var cmbCard = Choice(80);
            var txtCardNum = Box();
            var txtName = Box(80);
            var txtTel = Box();
            var txtPassword = Box(60);
            AddJob("注册", Caption("卡种"), cmbCard, Caption("卡号"), txtCardNum,
                Act("新卡号", () =>
                {
                    var cards = _memberService.GetCardList();
                    if (Show("卡种", cards))
                        Fill(cmbCard, cards.Data, "Cardname");
                    txtCardNum.Text = _memberService.GenerateCardNum();
                }),
                Caption("姓名"), txtName, Caption("手机"), txtTel, Caption("密码"), txtPassword,
                Act("注册", () =>
                {
                    var card = Picked<MemberInfo>(cmbCard, "卡种");
                    if (Show("注册", _memberService.Register(txtCardNum.Text.Trim(), card.CardId, txtName.Text.Trim(), GenderEnum.None, txtTel.Text.Trim(), "", "", txtPassword.Text.Trim())))
                        Current(txtCardNum.Text.Trim());
                }));

            var txtNewCardNum = Box();
            AddJob("绑定实体卡", Caption("新卡号"), txtNewCardNum, Act("绑定", () =>
            {
                if (Show("绑定", _memberService.EditMember(Member.Id.ToString(), txtNewCardNum.Text.Trim())))
                    Current(txtNewCardNum.Text.Trim());
            }));

            var txtPayPassword = Box(80);
            AddJob("支付密码", txtPayPassword, Act("验证", () => Show("支付密码", _memberService.MemberPaypwd(Member.Id, txtPayPassword.Text))));

            var cmbRule = Choice();
            var txtAmount = Box(80);
            AddJob("充值", Caption("规则"), cmbRule, Caption("金额"), txtAmount, Act("充值", () => Recharge(Picked<RuleInfo>(cmbRule, "充值规则"), decimal.Parse(txtAmount.Text.Trim()))));

            var cmbTimesRule = Choice();
            AddJob("充次", Caption("规则"), cmbTimesRule, Act("充次", () =>
            {
                var rule = Picked<RenewalRuleInfo>(cmbTimesRule, "充次规则");
                bool done = _memberService.TimesRecharge(Member.Id, rule.Id ?? 0, rule.Money ?? 0, "cc" + DateTime.Now.ToString("yyyyMMddHHmmssfff"), PayTypeEnum.CashPay);
                Show("充次：" + (done ? "成功" : "失败"));
                if (done)
                    Current(Member.CardNum);
            }));

            var cmbReason = Choice();
            var txtScore = Box(60);
            var txtNotes = Box();
            AddJob("积分", Caption("理由"), cmbReason, Caption("积分"), txtScore, Caption("备注"), txtNotes,
                Act("授予", () =>
                {
                    var member = Member;
                    int score = int.Parse(txtScore.Text.Trim());
                    string reason = Picked<ScoreInfo>(cmbReason, "授予理由").Reason;
                    if (!Show("授予积分", _memberService.SendScore(member.Id, score, reason, txtNotes.Text.Trim())))
                        return;
                    Printed(_memberService.PrintScoreVoucher(score, txtNotes.Text.Trim(), reason, member, MemberScoreType.Grant));
                    Current(member.CardNum);
                }),
                Act("核销", () =>
                {
                    var member = Member;
                    int score = int.Parse(txtScore.Text.Trim());
                    if (!Show("核销积分", _memberService.MemberDelscore(score, txtNotes.Text.Trim(), member.Id, GlobalCacheService.Instance.Session.Id)))
                        return;
                    Printed(_memberService.PrintScoreVoucher(score, txtNotes.Text.Trim(), "", member, MemberScoreType.Verification));
                    Current(member.CardNum);
                }));

            var cmbPlatPass = Choice();
            AddJob("会员券", Act("会员的券", () => Show("会员的券", _memberService.GetCardCouponListByMemId(Member.Id))),
                Caption("券"), cmbPlatPass, Act("发券", () =>
                {
                    if (Show("发券", _memberService.SendPlatPass(Member.Id, Picked<CouponInfo>(cmbPlatPass, "券").Id ?? 0)))
                        Show("会员的券", _memberService.GetCardCouponListByMemId(Member.Id));
                }));

            var cmbAlipass = Choice();
            var cmbWxpass = Choice();
            var txtUser = Box(120);
            AddJob("卡包券", Caption("用户"), txtUser,
                cmbAlipass, Act("发支付宝券", () => Show("发支付宝券", _memberService.SendAlipass(Picked<CouponInfo>(cmbAlipass, "支付宝券").Tpl_Id, txtUser.Text.Trim()))),
                cmbWxpass, Act("发微信券", () => Show("发微信券", _memberService.SendWxpass(Picked<CouponInfo>(cmbWxpass, "微信券").Card_Id, txtUser.Text.Trim()))));

            AddJob("记录", Caption("按上面的卡号/手机/姓名"),
                Act("消费记录", () => Show("消费记录", _memberService.GetMemberExpenseLog(txtKeyword.Text.Trim(), FirstPage()))),
                Act("积分记录", () => Show("积分记录", _memberService.GetMemberScoreLog(txtKeyword.Text.Trim(), FirstPage()))),
                Act("充值记录", () => Show("充值记录", _memberService.GetMemberRechargeLog(txtKeyword.Text.Trim(), FirstPage()))));

            var txtQuickConsume = Box(120, _memberService.MemberConfig.QuickConsume);
            AddJob("设置", Caption("会员快捷消费热键（如 Ctrl+M）"), txtQuickConsume, Act("保存", () => SaveQuickConsume(txtQuickConsume.Text.Trim())));

            // 会员找到后再取的列表：充值、充次规则，积分理由，可发的券
            _memberFound = () =>
            {
                Fill(cmbRule, _memberService.GetRuleList(Member.Id), "Title");
                Fill(cmbTimesRule, _memberService.GetTimesRuleList(Member.Id), "Title");
                Fill(cmbReason, _memberService.GetScoreReason(), "Reason");
                Fill(cmbPlatPass, _memberService.GetCardCouponPLatList(), "Title");
                Fill(cmbAlipass, _memberService.GetAlipassList(), "Title");
                Fill(cmbWxpass, _memberService.GetWxpassList(), "Title");
            };
        }

        private readonly Action _memberFound;

        private MemberInfo Member
        {
            get { return _member ?? throw new InvalidOperationException("请先查找会员"); }
        }

        private static Page FirstPage()
        {
            return new Page { CurrentPage = 1, PageSize = 20 };
        }

        /// <summary>
        /// 按卡号、手机或姓名找会员：只有一位时取他的详情作当前会员
        /// </summary>
        private void Find(string keyword)
        {
            var found = _memberService.GetMemberList(FirstPage(), "", keyword);
            if (!Show("查找", found))
                return;
            if (found.Data.List.Count != 1)
            {
                Show(string.Format("查找：找到 {0} 位会员，请输入完整的卡号、手机号或姓名", found.Data.List.Count));
                return;
            }
            Current(found.Data.List[0].CardNum);
        }

        /// <summary>
        /// 取会员详情，作当前会员
        /// </summary>
        private void Current(string cardNum)
        {
            var detail = _memberService.GetMemberDetail(cardNum);
            if (detail.Result != ResultCode.Success)
            {
                Show("会员详情：" + detail.Message);
                return;
            }
            bool changed = _member == null || _member.Id != detail.Data.Id;
            _member = detail.Data;
            Show(string.Format("会员：{0} 卡号 {1} 手机 {2} 卡种 {3} 余额 {4} 赠送金额 {5} 积分 {6} 次数 {7}", _member.Truename, _member.CardNum, _member.Tel,
                _member.Cardname, _member.Money, _member.Freemoney, _member.Avail_score, _member.Avail_times));
            if (changed)
                _memberFound();
        }

        /// <summary>
        /// 按规则充值（现金），成功后打印顾客联充值小票
        /// </summary>
        private void Recharge(RuleInfo rule, decimal amount)
        {
            var member = Member;
            if (!_memberService.Recharge(member.Id, rule.Id ?? 0, amount, "cz" + DateTime.Now.ToString("yyyyMMddHHmmssfff"), 0m, PayTypeEnum.CashPay, "", amount))
            {
                Show("充值：失败");
                return;
            }
            Show("充值：成功");
            Current(member.CardNum);
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Printed(_memberService.PrintVoucherByType(MemberTransTypeEnum.Recharge, PrintTypeEnum.Customer, new Dictionary<string, string>
            {
                ["Truename"] = _member.Truename, ["Tel"] = _member.Tel, ["CardNum"] = _member.CardNum, ["AddTime"] = now, ["PayTime"] = now,
                ["PayStatus"] = "已支付", ["Rule"] = rule.Title, ["Money"] = amount.ToString(), ["MobileMoney"] = "0", ["RechargeMoney"] = amount.ToString(),
                ["BalMoney"] = _member.Money.ToString(), ["Remarks"] = "",
            }));
        }

        private void Printed(ResultModel<string> printed)
        {
            Show("打印小票：" + (printed.Result == ResultCode.Success ? "成功" : printed.Message));
        }

        /// <summary>
        /// 存会员快捷消费热键（MemberConfig.QuickConsume），像设置窗体那样在主窗体上重新注册
        /// </summary>
        private void SaveQuickConsume(string hotKey)
        {
            HotKeysUtil.UnregHotKey(_appContext.MainHandle, QuickConsumeHotKeyId);
            if (hotKey != "")
            {
                uint[] keys = HotKeysUtil.StringToHotKey(hotKey);
                if (!HotKeysUtil.RegHotKey(_appContext.MainHandle, keys[0], keys[1], QuickConsumeHotKeyId))
                {
                    Show("会员快捷消费热键注册失败，请更换热键");
                    return;
                }
            }
            _memberService.MemberConfig.QuickConsume = hotKey;
            _memberService.SaveConfig();
            Show("会员快捷消费热键：已保存 " + hotKey);
        }

        private static void Fill<T>(ComboBox box, List<T> items, string display)
        {
            box.DataSource = null;
            box.DisplayMember = display;
            box.DataSource = items;
        }

        private void Fill<T>(ComboBox box, ResultModel<List<T>> result, string display)
        {
            if (result.Result == ResultCode.Success)
                Fill(box, result.Data, display);
            else
                Show("取列表：" + result.Message);
        }

        private static T Picked<T>(ComboBox box, string what) where T : class
        {
            return box.SelectedItem as T ?? throw new InvalidOperationException("请先选择" + what);
        }
    }
}
