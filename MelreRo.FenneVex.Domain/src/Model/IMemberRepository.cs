using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// 会员仓储
    /// </summary>
    public interface IMemberRepository:IRepository
    {
        /// <summary>
        /// 获取会员卡列表
        /// </summary>
        ResponseModel GetCardList(string key, string secretKey);

        /// <summary>
        /// 获取注册参数
        /// </summary>
        ResponseModel GetRegisterInfo(string key, string secretKey);

        /// <summary>
        /// 会员列表
        /// </summary>
        ResponseModel GetMemberList(string key, string secretKey, Page page, string cardId = "", string keyword = "");

        /// <summary>
        /// 获取会员详情
        /// </summary>
        /// <param name="cardNum">会员卡号</param>
        /// <param name="memberid">会员编号</param>
        ResponseModel GetUserInfo(string key, string secretKey,string cardNum, int memberid);

        /// <summary>
        /// 获取会员前缀
        /// </summary>
        ResponseModel GetCardNum(string key, string secretKey);

        /// <summary>
        /// 新增会员
        /// </summary>
        ResponseModel AddMember(string key, string secretKey, string cardId, string cardNum, string trueName, int sex, string tel, string portrait, string remarks,string password="");

        /// <summary>
        /// 编辑会员
        /// </summary>
        ResponseModel EditMember(string key, string secretKey, string memberid, string cardNum);

        /// <summary>
        /// 扫码获取会员卡信息
        /// </summary>
        ResponseModel Scanner(string key, string secretKey, string trueName, string cardNum, string tel, int sign);

        /// <summary>
        /// 查询会员优惠券
        /// </summary>
        ResponseModel GetCoupon(string key, string secretKey, int memberId);

        /// <summary>
        /// 获取平台卡券(优惠券)列表
        /// </summary>
        ResponseModel GetPlatPassList(string key, string secretKey);

        /// <summary>
        /// 获取平台卡券(支付宝卡券)列表
        /// </summary>
        ResponseModel GetAlipassList(string key, string secretKey);

        /// <summary>
        /// 获取平台卡券(微信卡券)列表
        /// </summary>
        ResponseModel GetWxpassList(string key, string secretKey);

        /// <summary>
        /// 发放平台卡劵(优惠券)
        /// </summary>
        ResponseModel SendPlatPass(string key, string secretKey, int memberid, int modelid, string remarks);

        /// <summary>
        /// 发放平台卡劵(支付宝卡券)
        /// </summary>
        ResponseModel SendAlipass(string key, string secretKey, string tplid, string openid);

        /// <summary>
        /// 发放平台卡劵(微信卡券)
        /// </summary>
        ResponseModel SendWxpass(string key, string secretKey, string cardId, string wechaId);

        /// <summary>
        /// 用卡计算
        /// </summary>
        ResponseModel MemcComputeDiscount(string key, string secretKey, int memberId, decimal totalPrice);

        /// <summary>
        /// 余额/积分计算
        /// </summary>
        ResponseModel CalcComputeDiscount(string key, string secretKey, int memberId, decimal totalPrice, int couponId = 0);

        /// <summary>
        /// 交易
        /// </summary>
        ResponseModel PayOrder(string key, string secretKey, int memberId, decimal totalprice, int couponId, decimal actualprice, decimal byMoney, decimal byCash, string reverseId, int cardId, string mark, decimal mMoney, PayTypeEnum mPayType, string mMrderId, int staffId);

        /// <summary>
        /// 获取充值套餐
        /// </summary>
        ResponseModel GetRuleList(string key, string secretKey,int memberId);
        /// <summary>
        /// 获取次卡充值套餐
        /// </summary>
        ResponseModel GetTimesRuleList(string key, string secretKey, int memberId);

        /// <summary>
        /// 扣除积分
        /// </summary>
        ResponseModel MemberDelscore(string key, string secretKey, int score,string info, int memberId, int staffId);
        
        /// <summary>
        /// 充值
        /// </summary>
        ResponseModel Recharge(string key, string secretKey, int memberId, int ruleId, decimal totalPrice, string reverseId, decimal mMoney, PayTypeEnum mPayType, string mOrderId, decimal byCash,int staffId,string remarks,string np_commender);
        /// <summary>
        /// 手动次卡充值
        /// </summary>
        ResponseModel TimesRecharge(string key, string secretKey, int memberId, int ruleId, decimal totalPrice, string reverseId,PayTypeEnum mPayType, int staffId);

        /// <summary>
        /// 获取积分减少原因
        /// </summary>
        ResponseModel GetReasons(string key, string secretKey);

        /// <summary>
        /// 积分减少
        /// </summary>
        ResponseModel ReScore(string key, string secretKey, int score, string reason,string info, int memberId, int staffId);

        /// <summary>
        /// 会员设置支付密码
        /// </summary>
        ResponseModel MemberPaypwd(string key, string secretKey, int memberid, string password);

        /// <summary>
        /// 获取会员消费记录
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="keyWord">身份证/卡号/手机号</param>
        ResponseModel GetMemberExpenseLog(string key, string secretKey,string keyWord, Page page);

        /// <summary>
        /// 会员充值记录
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="keyWord">身份证/卡号/手机号</param>
        ResponseModel GetMemberRechargeLog(string key, string secretKey, string keyWord, Page page);

        /// <summary>
        /// 会员积分增减记录
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="keyWord">身份证/卡号/手机号</param>
        ResponseModel GetMemberScoreLog(string key, string secretKey, string keyWord, Page page);

        /// <summary>
        /// 支付宝会员消费记录(时间区间)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="keyWord">身份证/卡号/手机号</param>
        ResponseModel GetMemberExpenseLog(int starttime,int endtime, string key, string secretKey, string keyWord, Page page);

        /// <summary>
        /// 支付宝会员充值记录(时间区间)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="keyWord">身份证/卡号/手机号</param>
        ResponseModel GetMemberRechargeLog(int starttime, int endtime, string key, string secretKey, string keyWord, Page page);

        /// <summary>
        /// 支付宝会员积分增减记录(时间区间)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="keyWord">身份证/卡号/手机号</param>
        ResponseModel GetMemberScoreLog(int starttime, int endtime, string key, string secretKey, string keyWord, Page page);

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="fileName">文件名</param>
        ResponseModel UploadFile(string key, string secretKey, string fileName);

        /// <summary>
        /// 查询discover版本
        /// </summary>
        string VerifyCommercialPayList(string key, string secretKey, string service, string apikey, string nonce_str, string sign);

        /// <summary>
        ///  云闪付证书配置
        /// </summary>
        string Mer_apikey(string key, string secretKey, string service, string apikey, string nonce_str, string sign);

        /// <summary>
        ///  查询推荐人
        /// </summary>
        ResponseModel GetRefereeInfo(string key, string secretKey, string LfKey, string LfSecretKey);

        /// <summary>
        /// 发票
        /// </summary>
        /// <param name="type">发送类型10.平台支付 11.支付宝支付 12.微信支付 13.其他类型支付 20.充值记录 21.余额消费 24.现金消费 30.退款记录</param>
        string GetMer_Print(string key, string secretKey, string service, string apikey, string nonce_str, string sign, string data, string business_id, string type);
    }
}
