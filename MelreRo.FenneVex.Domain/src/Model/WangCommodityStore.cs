/*
 * Groups store-describing values as string properties, each backed by a private field. Most fields
 * start as string.Empty, so an unset value reads as "" rather than null. Shop_status starts as
 * "OPEN" and Is_show as "T". GetIsShow is the only member with logic, turning the Is_show text
 * into a bool.
 */
using System;

namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// 门店查询传入参数
    /// </summary>
    public   class WangCommodityStore
    {

        /// <summary>
        /// The setters do not guard against null, so assigning null replaces the empty-string
        /// default and the getters then return null.
        /// </summary>
        private string shop_id = string.Empty;
        /// <summary>
        /// 门店id
        /// </summary>
        public string Shop_id
        {
            get
            {
                return shop_id;
            }

            set
            {
                shop_id = value;
            }
        }

        private string main_shop_name = string.Empty;
        /// <summary>
        /// 主门店名称
        /// </summary>
        public string Main_shop_name
        {
            get
            {
                return main_shop_name;
            }

            set
            {
                main_shop_name = value;
            }
        }

        private string branch_shop_name = string.Empty;
        /// <summary>
        /// 分门店名称
        /// </summary>
        public string Branch_shop_name
        {
            get
            {
                return branch_shop_name;
            }

            set
            {
                branch_shop_name = value;
            }
        }

        private string brand_name = string.Empty;
        /// <summary>
        /// 品牌名称
        /// </summary>
        public string Brand_name
        {
            get
            {
                return brand_name;
            }

            set
            {
                brand_name = value;
            }
        }

        /// <summary>
        /// 营业状态
        /// </summary>
        private string shop_status = "OPEN";
        /// <summary>
        /// Any string is accepted; "OPEN" is only the starting value, and no list of allowed states
        /// is enforced.
        /// </summary>
        public string Shop_status
        {
            get
            {
                return shop_status;
            }

            set
            {
                shop_status = value;
            }
        }

        private string address = string.Empty;
        /// <summary>
        /// 门店地址
        /// </summary>
        public string Address
        {
            get
            {
                return address;
            }

            set
            {
                address = value;
            }
        }

        /// <summary>
        /// T 可见，F 不可见
        /// </summary>
        private string is_show = "T";
        /// <summary>
        /// GetIsShow below reads Is_show. Keep it non-null, since that method calls ToUpper on it
        /// directly.
        /// </summary>
        public string Is_show
        {
            get
            {
                return is_show;
            }

            set
            {
                is_show = value;
            }
        }

        /// <summary>
        /// The province, city and district codes are free text; nothing checks that they agree with
        /// each other or with Address.
        /// </summary>
        private string province_code = string.Empty;
        /// <summary>
        /// 门店所在省份编码
        /// </summary>
        public string Province_code
        {
            get
            {
                return province_code;
            }

            set
            {
                province_code = value;
            }
        }

        private string city_code = string.Empty;
        /// <summary>
        /// 门店所在城市编码
        /// </summary>
        public string City_code
        {
            get
            {
                return city_code;
            }

            set
            {
                city_code = value;
            }
        }

        private string district_code = string.Empty;
        /// <summary>
        /// 门店所在区县编码
        /// </summary>
        public string District_code
        {
            get
            {
                return district_code;
            }

            set
            {
                district_code = value;
            }
        }

        /// <summary>
        /// Kept as raw text with no parsing, so its format is whatever the supplier of the value
        /// used.
        /// </summary>
        private string gmt_create = string.Empty;
        /// <summary>
        /// 创建时间
        /// </summary>
        public string Gmt_create
        {
            get
            {
                return gmt_create;
            }

            set
            {
                gmt_create = value;
            }
        }

        //判断T 可见，F 不可见
        public bool GetIsShow()
        {


            // Upper-casing first makes the test case-insensitive: "T" and "t" give true, while
            // "F", "", " T" with a leading space, or any other text gives false.
            return is_show.ToUpper() == "T" ? true : false;
        }
    }
}
