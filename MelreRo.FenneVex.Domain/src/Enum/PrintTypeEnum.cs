using System;

namespace MelreRo.FenneVex.Domain.Enum
{
    /// <summary>
    /// 打印类型
    /// </summary>
    public  enum PrintTypeEnum
    {
        /// <summary>
        /// 付款码
        /// </summary>
        PayCode = 0,
        /// <summary>
        /// 商家
        /// </summary>
        Shop = 1,
        /// <summary>
        /// 消费者
        /// </summary>
        Customer = 2,
        /// <summary>
        /// 商家撤销
        /// </summary>
        ShopCancel = 3,
        /// <summary>
        /// 商家退款
        /// </summary>
        ShopRefund = 4,
        /// <summary>
        /// 厨房
        /// </summary>
        Kitchen = 5,
        /// <summary>
        /// 商城
        /// </summary>
        Mall = 6,
        /// <summary>
        /// 酒店
        /// </summary>
        Hotel = 7,
        /// <summary>
        /// 固定二维码收款(商家)
        /// </summary>
        FixedQRCodePaymentShop = 8,
        /// <summary>
        /// 固定二维码收款(消费者)
        /// </summary>
        FixedQRCodePaymentCustomer = 9,
        /// <summary>
        /// 固定二维码收款(自定义)
        /// </summary>
        FixedQRCodePaymentUserDefined = 10,
        /// <summary>
        /// 会员充值
        /// </summary>
        MemberRecharge = 11,
        /// <summary>
        /// 会员消费
        /// </summary>
        MemberConsume = 12,
    }
}
