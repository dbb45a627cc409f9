using System;

namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// Marked Serializable so it can be copied by binary or other serialization along with
    /// UserEntity.Rule_list.
    /// </summary>
    [Serializable]
    public class UserPowerInfo : IEntity
    {
        /// <summary>
        /// 权限编号
        /// </summary>
        public int Key { get; set; }

        /// <summary>
        /// 权限值
        /// </summary>
        public int Value { get; set; }


        /// <summary>
        /// 权限编号
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// 权限名称
        /// </summary>
        public string rule_name { get; set; }
    }
}
