/*
 * Keeps a local SQLite table of verified coupon records (VerifyCode) and forwards coupon log
 * queries and code verifications to remote endpoints. The local methods each open their own
 * connection through the inherited Conn, run a Dapper query, and turn any exception into a logged
 * error plus 0 or null, so callers see failure only through those values. The remote methods build
 * a string dictionary through the injected common-result repository: GetParameters from the key
 * and secret, GetPageDic for paged calls, then method-specific keys. That dictionary goes to
 * Request with a URL from ServerUrlConfig. Private switch helpers map enum values to the strings
 * sent or stored, and an unlisted value maps to an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using Dapper;
using System.Data.SQLite;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Config;

namespace MelreRo.FenneVex.Infrastructure.Repository
{
    /// <summary>
    /// 卡券流水Repository
    /// </summary>
    public class CardCouponsRepository : SqliteCommon, ICardCouponsRepository, ICardCouponsClientRepository
    {
        /// <summary>
        /// Set once by the constructor; every remote method builds its parameters and sends its
        /// request through it, so it must be non-null before any of them runs.
        /// </summary>
        private ICommonResultRepository _commonResultRepository;

        #region 本地表VerifyCode操作

        /// <summary>
        /// 添加流水项
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddVerifyCodeItem(VerifyCode model)
        {
            try
            {
                using (var conn = Conn())
                {
                    // The duplicate check opens its own connection, separate from conn; if it
                    // throws, it returns null and the insert goes ahead. A code already present
                    // returns 0, the same value as a failed insert.
                    VerifyCode vcm = GetVerifyCodeDetailByCode(model.VCode);
                    int result = 0;
                    if (vcm != null)
                    {
                        return result;
                    }
                    // Dapper binds the model's properties to the named parameters; Id is not in
                    // the column list, so the table supplies it. Execute returns the affected row
                    // count, 1 for a successful insert.
                    result = conn.Execute("insert into VerifyCode (Vcode,Status,Passtype,Usetime,SNum,FNum,Num) values(@Vcode,@Status,@Passtype,@Usetime,@SNum,@FNum,@Num)", model);
                    return result;
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("添加异常", ex);
                return 0;
            }
        }

        /// <summary>
        /// 根据Id获取一条信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public VerifyCode GetVerifyCodeDetailById(int id)
        {
            try
            {
                using (var conn = Conn())
                {
                    string sql = "select * from VerifyCode where Id='" + id + "'";
                    // SingleOrDefault gives null when no row matches and throws when several do;
                    // the catch turns that into null as well.
                    var vcm = conn.Query<VerifyCode>(sql).SingleOrDefault();
                    return vcm;
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("根据Id获取记录异常", ex);
                return null;
            }
        }

        /// <summary>
        /// 根据code获取一条信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public VerifyCode GetVerifyCodeDetailByCode(string code)
        {
            try
            {
                using (var conn = Conn())
                {
                    string sql = "select * from VerifyCode where Vcode=@code";
                    // Two rows with the same Vcode make SingleOrDefault throw, which returns null
                    // here, so AddVerifyCodeItem treats the code as absent.
                    var vcm = conn.Query<VerifyCode>(sql, new { code }).SingleOrDefault();
                    return vcm;
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("根据code获取记录异常", ex);
                return null;
            }
        }

        /// <summary>
        /// 更新信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int UpdateVerifyCodeItem(VerifyCode model)
        {
            try
            {
                using (var conn = Conn())
                {
                    // Matched by Id, so model.Id must hold an existing row's key; an unknown Id
                    // updates nothing and returns 0 without an error. All seven columns are
                    // overwritten, so the model must be fully populated, not just the changed
                    // fields.
                    int result = conn.Execute("update VerifyCode set Vcode=@Vcode,Status=@Status,Passtype=@Passtype,Usetime=@Usetime,SNum=@SNum,FNum=@FNum,Num=@Num where Id=@Id", model);
                    return result;
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("更新异常", ex);
                return 0;
            }
        }

        #endregion

        #region 在线卡券流水操作

        /// <summary>
        /// 获取卡券类型
        /// </summary>
        /// <param name="cardType"></param>
        /// <returns></returns>
        private string GetCardType(CardCouponsTypeEnum cardType)
        {
            // Any type not listed here, such as TGpass or SCTGpass, yields an empty string, and
            // the list query then matches no rows.
            string cardTypeString = string.Empty;
            switch (cardType)
            {
                case CardCouponsTypeEnum.AliPass:
                    cardTypeString = "alipass";
                    break;
                case CardCouponsTypeEnum.PlatPass:
                    cardTypeString = "platPass";
                    break;
                case CardCouponsTypeEnum.Wxpass:
                    cardTypeString = "wxpass";
                    break;
            }

            return cardTypeString;
        }

        /// <summary>
        /// 获取卡券流水列表
        /// </summary>
        /// <returns></returns>
        public List<VerifyCode> GetOnlineOrderItemList(CardCouponsTypeEnum cardType, Page page)
        {
            try
            {
                using (var conn = Conn())
                {
                    // Zero-based row offset of the page: CurrentPage 3 with PageSize 20 skips 40
                    // rows and returns rows 41 to 60; page 1 skips none.
                    int sIndex = (page.CurrentPage - 1) * page.PageSize;
                    string sql = string.Format("select * from VerifyCode where Passtype='{0}' order by Usetime desc ", GetCardType(cardType));

                    // The total is taken by loading every row of that type and counting them in
                    // memory; it is written back into the caller's page, which serves as an
                    // output.
                    var allRows = conn.Query<VerifyCode>(sql).ToList();
                    page.DataCount = allRows.Count;

                    // Uses SQLite's "LIMIT offset, count" form: the first value is the number of
                    // rows to skip, the second the most rows to return. The same ordering as the
                    // count query keeps the pages consistent.
                    string sql1 = string.Format("select * from VerifyCode where  Passtype='{0}' order by Usetime desc limit '{1}','{2}'"
                        , GetCardType(cardType),
                        sIndex,
                        page.PageSize);

                    var list = conn.Query<VerifyCode>(sql1).ToList();

                    return list;
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("获取在线订单流水列表异常", ex);
                // Returns null rather than an empty list; if the second query fails,
                // page.DataCount may already have been updated.
                return null;
            }
        }

        /// <summary>
        /// 获取订单列表(时间范围内)
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public List<VerifyCode> GetVerifyCodeListForAccount(string starttime, string endtime)
        {
            try
            {
                using (var conn = Conn())
                {
                    LogUtil.BehaviorLog(string.Format("GetVerifyCodeListForAccount starttime is {0} endtime is {1}", starttime, endtime));
                    // Both bounds are strict, so a row whose UseTime equals starttime or endtime
                    // is excluded.
                    string sql = "select * from VerifyCode where UseTime>@starttime and UseTime<@endtime";
                    var list = conn.Query<VerifyCode>(sql, new { starttime, endtime }).ToList();
                    return list;
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("获取订单列表(用于结算)异常", ex);
                return null;
            }
        }

        /// <summary>
        /// 根据条件获取最后的核销时间，没有记录时为 0
        /// </summary>
        public int GetLastOrderTime(CardCouponsTypeEnum cardType, string starttime, string endtime)
        {
            try
            {
                using (var conn = Conn())
                {
                    string sql = "select Usetime from VerifyCode where Usetime>@starttime and Usetime<@endtime and Passtype=@passtype order by Usetime desc limit 1";
                    // With limit 1, at most one value comes back; SingleOrDefault on an empty
                    // result gives int's default 0, the "no record" value, and an error also
                    // returns 0.
                    return conn.Query<int>(sql, new { starttime, endtime, passtype = GetCardType(cardType) }).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("获取最后的核销时间异常", ex);
                return 0;
            }
        }

        #endregion

        #region 卡券网络校验相关

        public CardCouponsRepository(ICommonResultRepository commonResultRepository)
        {
            _commonResultRepository = commonResultRepository;
        }

        /// <summary>
        /// 根据卡券类型获取passtype(1:平台卡,2:支付宝卡,3:微信卡,4:通宝 5:商城兑换券)
        /// </summary>
        /// <param name="passType"></param>
        /// <returns></returns>
        private string GetPassType(CardCouponsTypeEnum passType)
        {
            // The spellings differ from GetCardType ("wxPass" and "aliPass" here, "wxpass" and
            // "alipass" there), so the value sent to the server differs from the value stored in
            // Passtype locally.
            string passString = string.Empty;
            switch (passType)
            {
                case CardCouponsTypeEnum.PlatPass:
                    passString = "platPass";
                    break;
                case CardCouponsTypeEnum.Wxpass:
                    passString = "wxPass";
                    break;
                case CardCouponsTypeEnum.AliPass:
                    passString = "aliPass";
                    break;
                case CardCouponsTypeEnum.TGpass:
                    passString = "tgPass";
                    break;
                case CardCouponsTypeEnum.SCTGpass:
                    passString = "sctgPass";
                    break;
            }

            return passString;
        }

        /// <summary>
        /// 根据状态获取状态描述
        /// </summary>
        /// <param name="couponStatus"></param>
        /// <returns></returns>
        private string GetStatus(CouponStatusEnum couponStatus)
        {
            // Wire values: Nosendout is "-1", Sendout "0", Used "1"; any other status sends an
            // empty string.
            string couponStause = string.Empty;
            switch (couponStatus)
            {
                case CouponStatusEnum.Nosendout:
                    couponStause = "-1";
                    break;
                case CouponStatusEnum.Sendout:
                    couponStause = "0";
                    break;
                case CouponStatusEnum.Used:
                    couponStause = "1";
                    break;
            }
            return couponStause;
        }

        /// <summary>
        /// 根据状态获取状态描述(支付宝)
        /// </summary>
        /// <param name="aliPassCouponStatus"></param>
        /// <returns></returns>
        private string GetAliPassCouponStatus(AliPassCouponStatusEnum aliPassCouponStatus)
        {
            // The Alipay log endpoint takes uppercase words rather than numbers.
            string wxPassCouponStatus = string.Empty;
            switch (aliPassCouponStatus)
            {
                case AliPassCouponStatusEnum.Zero:
                    wxPassCouponStatus = "ZERO";
                    break;
                case AliPassCouponStatusEnum.Used:
                    wxPassCouponStatus = "USED";
                    break;
                case AliPassCouponStatusEnum.Closed:
                    wxPassCouponStatus = "CLOSED";
                    break;
            }

            return wxPassCouponStatus;
        }

        /// <summary>
        /// 根据状态获取状态描述(微信)
        /// </summary>
        /// <param name="wxPassCouponStatus"></param>
        /// <returns></returns>
        public string GetWxPassCouponStatus(WxPassCouponStatusEnum wxPassCouponStatus)
        {
            // Not in enum order: UnUse is "1", Locked "2", Expired "0".
            string wxPassCouponStatusDesc = string.Empty;
            switch (wxPassCouponStatus)
            {
                case WxPassCouponStatusEnum.UnUse:
                    wxPassCouponStatusDesc = "1";
                    break;
                case WxPassCouponStatusEnum.Locked:
                    wxPassCouponStatusDesc = "2";
                    break;
                case WxPassCouponStatusEnum.Expired:
                    wxPassCouponStatusDesc = "0";
                    break;
            }

            return wxPassCouponStatusDesc;
        }
        /// <summary>
        /// 卡券发放记录
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public ResponseModel GetCouponSendLog(string key, string secretKey, CouponStatusEnum status, Page page, string sort = "desc", string field = "gettime")
        {
            //发放记录
            var dic = _commonResultRepository.GetParameters(key, secretKey);
            // GetPageDic returns the dictionary to keep using, so its result replaces dic.
            dic = _commonResultRepository.GetPageDic(page, dic);
            // Dictionary.Add throws if the key already exists, so GetParameters and GetPageDic
            // must not have added "status", "sort" or "field" themselves.
            dic.Add("status", GetStatus(status));
            dic.Add("sort", sort);
            dic.Add("field", field);
            // By default records are sorted newest first by "gettime"; callers can pass other sort
            // and field values.
            return _commonResultRepository.Request(ServerUrlConfig.GetCouponSendLogUrl, dic, true);
        }

        /// <summary>
        /// 获取支付宝卡券使用记录
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <returns></returns>
        public ResponseModel GetAliPassLog(string key, string secretKey, AliPassCouponStatusEnum status, Page page)
        {
            var dic = _commonResultRepository.GetParameters(key, secretKey);
            dic = _commonResultRepository.GetPageDic(page, dic);
            dic.Add("status", GetAliPassCouponStatus(status));
            // Same steps as GetCouponSendLog, except that the Alipay status strings are used and
            // no sort keys are added.
            var response = _commonResultRepository.Request(ServerUrlConfig.GetAlipassLogUrl, dic, true);

            return response;
        }

        /// <summary>
        /// 获取微信卡券使用记录
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <returns></returns>
        public ResponseModel GetWxPassLog(string key, string secretKey, WxPassCouponStatusEnum status, Page page)
        {
            Dictionary<string, string> dic = _commonResultRepository.GetParameters(key, secretKey);
            dic = _commonResultRepository.GetPageDic(page, dic);
            dic.Add("status", GetWxPassCouponStatus(status));
            // Sends the Wx status digits from GetWxPassCouponStatus, which callers can also use
            // directly because it is public.
            var response = _commonResultRepository.Request(ServerUrlConfig.GetWxPassLogUrl, dic, true);

            return response;
        }

        /// <summary>
        /// 获取通宝卡券使用记录
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public ResponseModel GetTGPassLog(string key, string secretKey, CouponStatusEnum status, Page page)
        {
            var dic = _commonResultRepository.GetParameters(key, secretKey);
            dic = _commonResultRepository.GetPageDic(page, dic);
            dic.Add("status", GetStatus(status));
            // TG and SCTG logs reuse the same CouponStatusEnum mapping as the send log and differ
            // only in the target URL.
            var response = _commonResultRepository.Request(ServerUrlConfig.GetTGPassLogUrl, dic, true);

            return response;
        }

        /// <summary>
        /// 获取商城通宝卡券使用记录
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public ResponseModel GetSCTGPassLog(string key, string secretKey, CouponStatusEnum status, Page page)
        {
            var dic = _commonResultRepository.GetParameters(key, secretKey);
            dic = _commonResultRepository.GetPageDic(page, dic);
            dic.Add("status", GetStatus(status));
            var response = _commonResultRepository.Request(ServerUrlConfig.GetSCTGPassLogUrl, dic, true);

            return response;
        }

        /// <summary>
        /// 订单校验
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <returns></returns>
        public ResponseModel VerifyCardCoupons(string key, string secretKey, CardCouponsTypeEnum passType, string vCode)
        {
            // TGpass and SCTGpass codes go to their own endpoints with a "code" key and no
            // passtype.
            if (passType == CardCouponsTypeEnum.TGpass)
            {
                // No paging and no passtype here; the code goes under the key "code", unlike
                // "vcode" in the general path below.
                var dic0 = _commonResultRepository.GetParameters(key, secretKey);
                dic0.Add("code", vCode);
                return _commonResultRepository.Request(ServerUrlConfig.VerifyCodeUrl, dic0, true);
            }
            else if (passType == CardCouponsTypeEnum.SCTGpass)
            {
                var dic0 = _commonResultRepository.GetParameters(key, secretKey);
                dic0.Add("code", vCode);
                return _commonResultRepository.Request(ServerUrlConfig.StoreProVerifyCodeUrl, dic0, true);
            }
            var dic = _commonResultRepository.GetParameters(key, secretKey);
            // Only PlatPass, Wxpass and AliPass reach this point with a known value, since the two
            // TG types returned above; any other value sends an empty passtype.
            dic.Add("passtype", GetPassType(passType));
            dic.Add("vcode", vCode);

            return _commonResultRepository.Request(ServerUrlConfig.GetVerifyCodeUrl, dic, true);
        }

        #endregion
    }
}
