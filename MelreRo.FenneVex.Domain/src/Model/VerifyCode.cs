namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// Num is described as the total count, with SNum and FNum as sub-counts. Nothing here enforces
    /// any relation between these counts.
    /// </summary>
    public class VerifyCode
    {
        /// <summary>
        /// 验证码编号
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 验证码
        /// </summary>
        public string VCode { get; set; }
        /// <summary>
        /// 0：正常， -1：已过期
        /// </summary> 
        public int Status { get; set; }

        /// <summary>
        /// 验证类型（充值类型 充值金额，赠送积分）
        /// </summary> 
        public string PassType { get; set; }

        /// <summary>
        /// 验证码使用时间
        /// </summary> 
        public int UseTime { get; set; }

        /// <summary>
        /// 只能用于支付的数量
        /// </summary> 
        public int SNum { get; set; }

        /// <summary>
        /// 已支付的数量
        /// </summary> 
        public int FNum { get; set; }

        /// <summary>
        /// 总数量
        /// </summary> 
        public int Num { get; set; }

    }
}
