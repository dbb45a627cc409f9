using System.Collections.Generic;
using MelreRo.FenneVex.Domain.Enum;

namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// 会员客户端仓储
    /// </summary>
    public interface ICardCouponsClientRepository:IRepository
    {
        /// <summary>
        /// 插入验证码
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        int AddVerifyCodeItem(VerifyCode model);

        /// <summary>
        /// 根据编号获取验证码明细
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        VerifyCode GetVerifyCodeDetailById(int id);

        /// <summary>
        /// 根据验证码查询
        /// </summary>
        /// <param name="code"></param>
        VerifyCode GetVerifyCodeDetailByCode(string code);

        /// <summary>
        /// 更新验证码
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        int UpdateVerifyCodeItem(VerifyCode model);

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="cardType"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        List<VerifyCode> GetOnlineOrderItemList(CardCouponsTypeEnum cardType,Page page);

        /// <summary>
        /// 获取卡券验证记录
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        List<VerifyCode> GetVerifyCodeListForAccount(string starttime, string endtime);
        /// <summary>
        /// 根据条件获取最后的订单时间
        /// </summary>
        /// <param name="cardType"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        int GetLastOrderTime(CardCouponsTypeEnum cardType, string starttime, string endtime);
    }
}
