/*
 * Checks that each pay type maps to its short code and display name and back again, and what the
 * lookup returns for a code it does not know.
 */
using MelreRo.FenneVex.Domain.Enum;
using Xunit;

namespace MelreRo.FenneVex.Tests
{
    public class DomainRulesTests
    {
        [Theory]
        [InlineData(PayTypeEnum.AliPay, "alipay", "支付宝")]
        [InlineData(PayTypeEnum.WeiXinPay, "wxpay", "微信")]
        [InlineData(PayTypeEnum.BaiDuPay, "bdpay", "百度钱包")]
        [InlineData(PayTypeEnum.YunShanPay, "unpay", "云闪付")]
        [InlineData(PayTypeEnum.CashPay, "cash", "现金")]
        public void PayTypeCodesAndNamesMapBackToTheirPayType(PayTypeEnum payType, string code, string name)
        {
            Assert.Equal(code, PayType.GetPayMent(payType));
            Assert.Equal(name, PayType.GetPayChinese(payType));
            // The reverse lookup accepts either the short code or the display name.
            Assert.Equal(payType, PayType.GetPayTypeEnum(code));
            Assert.Equal(payType, PayType.GetPayTypeEnum(name));
        }

        [Fact]
        public void UnknownPayTypeCodeFallsBackToTheFirstWallet()
        {
            // An unknown code yields AliPay. "unipay" is also accepted for YunShanPay, alongside
            // "unpay".
            Assert.Equal(PayTypeEnum.AliPay, PayType.GetPayTypeEnum("no-such-code"));
            Assert.Equal(PayTypeEnum.YunShanPay, PayType.GetPayTypeEnum("unipay"));
        }
    }
}
