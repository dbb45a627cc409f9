using System;

namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// Serializable. Every field, including prices and stock, is a string, so callers must parse
    /// the numbers themselves.
    /// </summary>
    [Serializable]
    public class StoreShopItem
    {
        public string Id
        {
            get;
            set;
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// 图片
        /// </summary>
        public string Main_pic
        {
            get;
            set;
        }

        /// <summary>
        /// 简介
        /// </summary>
        public string Cms_plan
        {
            get;
            set;
        }

        /// <summary>
        /// 原价
        /// </summary>
        public string Original_price
        {
            get;
            set;
        }

        /// <summary>
        /// 会员价
        /// </summary>
        public string Member_price
        {
            get;
            set;
        }

        /// <summary>
        /// 销售价
        /// </summary>
        public string Price
        {
            get;
            set;
        }

        /// <summary>
        /// 配送方式 0 免配送费  1配送费固定 2运费模版
        /// </summary>
        public string Shipping_type
        {
            get;
            set;
        }

        /// <summary>
        /// 配送费
        /// </summary>
        public string Shipping_fee
        {
            get;
            set;
        }

        /// <summary>
        /// 运费模版
        /// </summary>
        public string Shipping_tpl
        {
            get;
            set;
        }

        /// <summary>
        /// 库存 不限:  -1
        /// </summary>
        public string Stock
        {
            get;
            set;
        }

        /// <summary>
        /// 规格名称
        /// </summary>
        public string Specname1
        {
            get;
            set;
        }
        /// <summary>
        /// Specname2 has no comment of its own and sits beside Specname1.
        /// </summary>
        public string Specname2
        {
            get;
            set;
        }

        /// <summary>
        /// 规格数量 ksort中规格上传的规格数量是各个规格数量相加 杯：1;杯：1;杯：1； 需要根据 “;” 分割进行数量的相加 
        /// </summary>
        public string Qty
        {
            get;
            set;
        }

        /// <summary>
        /// Sumprice is a string, like the other price fields.
        /// </summary>
        public string Sumprice
        {
            get;
            set;
        }
    }
}
