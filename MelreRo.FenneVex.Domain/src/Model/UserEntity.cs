using System.Collections.Generic;

namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// A cashier account. Rule is a string, and Rule_list holds the same permissions as a list, but
    /// nothing here keeps the two in sync.
    /// </summary>
    public class UserEntity : IEntity
    {
        /// <summary>
        /// 柜台收银员编号
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 用户所属公司编号
        /// </summary>
        public int UId { get; set; }

        /// <summary>
        /// 用户所属门店编号
        /// </summary>
        public int SId { get; set; }

        /// <summary>
        /// 用户姓名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 用户姓名
        /// </summary>
        public string TrueName { get; set; }

        /// <summary>
        /// 用户所属权限组编号
        /// </summary>
        public int Job { get; set; }

        /// <summary>
        /// 用户权限字符串
        /// </summary>
        public string Rule { get; set; }

        /// <summary>
        /// 权限列表
        /// </summary>
        public List<UserPowerInfo> Rule_list { get; set; }

        /// <summary>
        /// 用户登录名
        /// </summary>
        public string LoginName { get; set; }

        /// <summary>
        /// 用户登录密码
        /// </summary>
        public string LoginPwd { get; set; }

        /// <summary>
        /// 是否允许结算，0:允许，-1:不允许
        /// </summary>
        public int Is_Cash { get; set; }

        /// <summary>
        /// 允许跨站点查看公司订单, 0:允许，-1:不允许
        /// </summary>
        public int Is_Cross_Device { get; set; }


        /// <summary>
        /// 权限编码
        /// </summary>
        public string rule_id { get; set; }
    }
}
