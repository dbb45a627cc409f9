/*
 * Describes one table as text identifiers and names plus two int capacity bounds. All string
 * fields default to string.Empty and the ints to 0. Every property passes straight through to its
 * field with no checks, so the type and status values are whatever strings callers assign.
 */
namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// 门店查询传入参数
    /// </summary>
    public class WangDesk
    {
        /// <summary>
        /// User_id, Shop_id and Table_id are separate strings; nothing links them or validates them
        /// against one another.
        /// </summary>
        private string user_id = string.Empty;
        /// <summary>
        /// 商户
        /// </summary>
        public string User_id
        {
            get
            {
                return user_id;
            }

            set
            {
                user_id = value;
            }
        }


        private string shop_id = string.Empty;
        /// <summary>
        /// 支付宝提供的口碑门店ID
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


        private string table_id = string.Empty;
        /// <summary>
        /// 桌台编码
        /// </summary>
        public string Table_id
        {
            get
            {
                return table_id;
            }

            set
            {
                table_id = value;
            }
        }

        /// <summary>
        /// Max and Mix start at 0 and are never compared: Max 4 with Mix 6 is accepted, and so are
        /// negative counts.
        /// </summary>
        private int max;
        /// <summary>
        /// 可容纳人数最大值
        /// </summary>
        public int Max
        {
            get
            {
                return max;
            }

            set
            {
                max = value;
            }
        }

        private int mix ;
        /// <summary>
        /// 可容纳人数最小值
        /// </summary>
        public int Mix
        {
            get
            {
                return mix;
            }

            set
            {
                mix = value;
            }
        }

        /// <summary>
        /// Table_name and Table_num are independent; either may be empty while the other is set.
        /// </summary>
        private string table_name = string.Empty;
        /// <summary>
        /// 桌台名称
        /// </summary>
        public string Table_name
        {
            get
            {
                return table_name;
            }

            set
            {
                table_name = value;
            }
        }


        private string table_num = string.Empty;
        /// <summary>
        /// 桌台标识码
        /// </summary>
        public string Table_num
        {
            get
            {
                return table_num;
            }

            set
            {
                table_num = value;
            }
        }


        /// <summary>
        /// 桌台类型枚举：包厢、大厅、吧台、露天、户型
        /// </summary>
        private string table_type = string.Empty;
        /// <summary>
        /// 桌台类型枚举：包厢、大厅、吧台、露天、户型
        /// </summary>
        public string Table_type
        {
            // Held as a plain string rather than a C# enum, so any text is accepted; an unset
            // value reads as "".
            get
            {
                return table_type;
            }

            set
            {
                table_type = value;
            }
        }


        /// <summary>
        /// 当前状态枚举：开启、关闭
        /// </summary>
        private string table_status = string.Empty;
        /// <summary>
        /// 当前状态枚举：开启、关闭
        /// </summary>
        public string Table_status
        {
            // As with Table_type, this is free text defaulting to "", with no check against a set
            // of states.
            get
            {
                return table_status;
            }

            set
            {
                table_status = value;
            }
        }
    }
}
