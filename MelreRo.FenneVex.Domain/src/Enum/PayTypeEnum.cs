using System;

namespace MelreRo.FenneVex.Domain.Enum
{
    /// <summary>
    /// 概述：交易的支付类型
    /// 编码标识：PayTypeEnum
    /// 创建时间：2016/02/23
    /// </summary>
    public enum PayTypeEnum
    {
        /// <summary>
        /// 无(查询时候代表全部)
        /// </summary>
        None = -1,

        /// <summary>
        /// 支付宝当面付
        /// </summary>
        AliPay = 0,

        /// <summary>
        /// 微信支付
        /// </summary>
        WeiXinPay = 1,

        /// <summary>
        /// 百度钱包支付
        /// </summary>
        BaiDuPay = 2,

        /// <summary>
        /// 现金支付
        /// </summary>
        CashPay = 3,

        /// <summary>
        /// 翼支付
        /// </summary>
        BestPay = 4,

        /// <summary>
        /// 汪汪支付宝
        /// </summary>
        WangAliPay = 5,

        /// <summary>
        /// 汪汪微信支付
        /// </summary>
        WangWeiXinPay = 6,

        /// <summary>
        /// 银联支付宝代理支付
        /// </summary>
        BankAliPay=7,

        /// <summary>
        /// 银联微信代理支付
        /// </summary>
        BankWeiXinPay=8,

        /// <summary>
        /// 云闪付
        /// </summary>
        YunShanPay=9,


        /// <summary>
        /// 到数谷支付
        /// </summary>
        DgPay=10,

        /// <summary>
        /// 财付通
        /// </summary>
        TenPay=11,

        /// <summary>
        /// 京东支付
        /// </summary>
        JdPay=12,

        /// <summary>
        /// 外卡模式
        /// </summary>
        ExService=13,

        /// <summary>
        /// 自定义支付
        /// </summary>
        Custom=14
    }
}
