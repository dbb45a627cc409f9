/*
 * Exercises the member, member sign-in and coupon modules through MemberService, ScannerService
 * and CardCouponsService against the shared pay server fixture. The constructor signs in before
 * each test. Every test starts from a fresh member made by NewMember with a generated card number,
 * so balances, points, coupons and logs begin empty for the checks. The coupon verify test also
 * needs the local record store, because the used code is written to and listed from it.
 */
using System;
using System.Linq;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using Xunit;

namespace MelreRo.FenneVex.Tests
{
    /// <summary>
    /// 会员管理、会员签到、卡券营销模块的业务，按模块的调法经 Application 的服务对着支付服务器替身做
    /// </summary>
    [Collection("PayServer")]
    public class BusinessModuleTests
    {
        /// <summary>
        /// A field initializer, so each test instance gets its own MemberService over a new
        /// repository.
        /// </summary>
        private readonly MemberService _members = new MemberService(new MemberRepository(new CommonResultRepository()));

        public BusinessModuleTests(PayServerFixture server)
        {
            server.SignIn();
        }

        private static Page FirstPage()
        {
            return new Page { CurrentPage = 1, PageSize = 20 };
        }

        /// <summary>如会员模块注册：新卡号、第一个卡种，再按卡号取详情</summary>
        private MemberInfo NewMember(string name)
        {
            // Registers under the first card type, with phone "139" plus the card number and pay
            // password "6666". The member is then read back by card number, so the returned object
            // carries the server-assigned Id.
            string cardNum = _members.GenerateCardNum();
            Assert.Equal(ResultCode.Success, _members.Register(cardNum, _members.GetCardList().Data[0].CardId, name, GenderEnum.None, "139" + cardNum, "", "", "6666").Result);
            return _members.GetMemberDetail(cardNum).Data;
        }

        [Fact]
        public void RegisteredMemberIsBoundToANewCardButNotToATakenOne()
        {
            var member = NewMember("Zhang San");
            Assert.Equal("Zhang San", member.Truename);

            // Card "100001" already belongs to another member, so rebinding to it is refused. The
            // "B"-prefixed number is accepted, and a lookup by it gives the same Id.
            Assert.NotEqual(ResultCode.Success, _members.EditMember(member.Id.ToString(), "100001").Result);
            Assert.Equal(ResultCode.Success, _members.EditMember(member.Id.ToString(), "B" + member.CardNum).Result);
            Assert.Equal(member.Id, _members.GetMemberDetail("B" + member.CardNum).Data.Id);
        }

        [Fact]
        public void PayPasswordIsCheckedAgainstTheMembers()
        {
            var member = NewMember("Li Si");
            // "6666" is the pay password set in NewMember.
            Assert.Equal(ResultCode.Success, _members.MemberPaypwd(member.Id, "6666").Result);
            Assert.NotEqual(ResultCode.Success, _members.MemberPaypwd(member.Id, "1234").Result);
        }

        [Fact]
        public void RechargeByRuleAddsItsFreeMoneyRefusesZeroAndRechargeByTimesAddsTheTimes()
        {
            var member = NewMember("Wang Wu");
            // Picks the rule whose Require is exactly 100. A recharge of 0 is refused, and 100 is
            // accepted.
            var rule = _members.GetRuleList(member.Id).Data.Single(r => r.Require == 100);

            Assert.False(_members.Recharge(member.Id, rule.Id.Value, 0m, "cz0", 0m, PayTypeEnum.CashPay, "", 0m));
            Assert.True(_members.Recharge(member.Id, rule.Id.Value, 100m, "cz1", 0m, PayTypeEnum.CashPay, "", 100m));
            var times = _members.GetTimesRuleList(member.Id).Data[0];
            Assert.True(_members.TimesRecharge(member.Id, times.Id.Value, times.Money.Value, "cc1", PayTypeEnum.CashPay));

            // The balance is 100 plus the rule's Freemoney, and the times come from the times
            // rule's Times string. The log has 2 entries, so the refused zero recharge is not
            // logged.
            var after = _members.GetMemberDetail(member.CardNum).Data;
            Assert.Equal(100m, after.Money);
            Assert.Equal(rule.Freemoney, after.Freemoney);
            Assert.Equal(int.Parse(times.Times), after.Avail_times);
            Assert.Equal(2, _members.GetMemberRechargeLog(member.CardNum, FirstPage()).Data.Count);
        }

        [Fact]
        public void PointsAreGivenWithAReasonTakenWithinTheBalanceAndLogged()
        {
            var member = NewMember("Zhao Liu");
            string reason = _members.GetScoreReason().Data[0].Reason;

            // Gives 20 points. Taking 50 exceeds the balance and is refused, and taking 5 leaves
            // 15. The two log entries are the gift and the 5.
            Assert.Equal(ResultCode.Success, _members.SendScore(member.Id, 20, reason, "gift").Result);
            Assert.NotEqual(ResultCode.Success, _members.MemberDelscore(50, "too many", member.Id, 0).Result);
            Assert.Equal(ResultCode.Success, _members.MemberDelscore(5, "redeem", member.Id, 0).Result);

            Assert.Equal(15m, _members.GetMemberDetail(member.CardNum).Data.Avail_score);
            Assert.Equal(2, _members.GetMemberScoreLog(member.CardNum, FirstPage()).Data.Count);
        }

        [Fact]
        public void CouponsAreSentToTheMemberAndWalletPassesToTheirUsers()
        {
            var member = NewMember("Sun Qi");
            var coupon = _members.GetCardCouponPLatList().Data[0];

            // After sending the first platform coupon, the member holds exactly one coupon, with
            // the same title. Wallet passes go to the given user ids, and an unknown card id is
            // refused.
            Assert.Equal(ResultCode.Success, _members.SendPlatPass(member.Id, coupon.Id.Value).Result);
            Assert.Equal(coupon.Title, _members.GetCardCouponListByMemId(member.Id).Data.Single().Title);
            Assert.Equal(ResultCode.Success, _members.SendAlipass(_members.GetAlipassList().Data[0].Tpl_Id, "open-1").Result);
            Assert.Equal(ResultCode.Success, _members.SendWxpass(_members.GetWxpassList().Data[0].Card_Id, "wx-1").Result);
            Assert.NotEqual(ResultCode.Success, _members.SendWxpass("no-such-card", "wx-1").Result);
        }

        [Fact]
        public void MemberSignsInByCardOrPhoneWithTheirNameAndTheListShowsTheSignIns()
        {
            var member = NewMember("Zhou Ba");
            var scanner = new ScannerService(new ScannerRepository(new CommonResultRepository()));

            // Signing in by card is refused when the name does not match. By card or by phone with
            // the right name, it succeeds. Listing by name gives 2, so the refused try is not
            // counted.
            Assert.NotEqual(ResultCode.Success, scanner.Scanner(member.CardNum, "", "Wu Jiu").Result);
            Assert.Equal(ResultCode.Success, scanner.Scanner(member.CardNum, "", "Zhou Ba").Result);
            Assert.Equal(ResultCode.Success, scanner.Scanner("", member.Tel, "Zhou Ba").Result);
            Assert.Equal(2, scanner.ScannerList("Zhou Ba", "", "", FirstPage()).Data.Count);
        }

        [Fact]
        public void CouponCodeIsVerifiedOnceRecordedLocallyAndShownUsedInTheSendLog()
        {
            LocalRecordTests.CreateLocalStore();
            var member = NewMember("Wu Jiu");
            Assert.Equal(ResultCode.Success, _members.SendPlatPass(member.Id, _members.GetCardCouponPLatList().Data[0].Id.Value).Result);
            string code = _members.GetCardCouponListByMemId(member.Id).Data.Single().VCode;
            var repository = new CardCouponsRepository(new CommonResultRepository());
            var service = new CardCouponsService(repository, repository);

            // A first verify returns the card number of the coupon's owner.
            Assert.Equal(member.CardNum, service.VerifyCardCoupons(CardCouponsTypeEnum.PlatPass, code).Data.CardNum);
            int now = UnixTimeUtil.GetUnixTime(DateTime.Now);
            // Writes the use to the local log (1 row). After that, the server refuses a second
            // verify of the same code.
            Assert.Equal(1, service.AddVerifyCodeItem(new VerifyCode { VCode = code, PassType = "platPass", UseTime = now, Num = 1, FNum = 1 }));
            Assert.NotEqual(ResultCode.Success, service.VerifyCardCoupons(CardCouponsTypeEnum.PlatPass, code).Result);

            // The local list for a window of 1 s on each side contains the code, and the send log
            // shows it with status "1".
            Assert.Contains(service.GetVerifyCodeListForAccount((now - 1).ToString(), (now + 1).ToString()), r => r.VCode == code);
            Assert.Equal("1", service.GetCardCouponsList(FirstPage()).Data.List.Single(c => c.VCode == code).Status);
        }
    }
}
