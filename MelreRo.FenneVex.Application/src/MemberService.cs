/*
 * Calls a member back end through IMemberRepository for a point-of-sale client and turns each raw
 * ResponseModel into something the UI can use: a ResultModel with a Fail, Error or Success code, a
 * bool, or a plain string. Most methods pass the LfKey and LfSecretKey pair from
 * GlobalCacheService's program config, then check for a null response, a non-Success
 * RepositoryCode and a Status other than 1, in that order, before deserializing Data with
 * JsonHelper. A lazily created singleton holds MemberConfig and the simulation list; Init loads
 * both from XML under the startup folder, and the receipt methods read Instance.MemberConfig, so
 * Init has to run first. The receipt methods build lists of ContentProperty lines for a shop copy
 * and a customer copy and hand them to PrintUtil. SaveConfig writes the XML back and raises
 * OnConfigChanged, whose handlers are stored through a lock-free compare-exchange loop.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Drawing;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 会员服务
    /// </summary>
    public class MemberService : IMemberService, IService
    {
        #region 单例实例
        /// <summary>
        /// The one shared service. It stays null until the Instance getter is first read, and the
        /// getter is the only place that assigns it.
        /// </summary>
        private static MemberService instance = null;
        /// <summary>
        /// Lock object used only by the Instance getter, so that two threads reading Instance for
        /// the first time at the same moment cannot each build their own service.
        /// </summary>
        private static object locker = new object();
        /// <summary>
        /// 获取会员服务实例
        /// </summary>
        public static MemberService Instance
        {
            // Double-checked locking. Once the instance exists, the outer null test lets every
            // later read skip the lock. The inner test, made while holding the lock, stops a
            // thread that was blocked on the lock from overwriting the instance that the first
            // thread has just built.
            get
            {
                if (instance == null)
                {
                    lock (locker)
                    {
                        if (instance == null)
                        {
                            // The singleton is wired to a MemberRepository built over a
                            // CommonResultRepository. Code that calls the public constructor
                            // directly gets a separate object whose MemberConfig stays null until
                            // its own Init runs.
                            instance = new MemberService(new MemberRepository(new CommonResultRepository()));
                        }
                    }
                }
                // Every caller of Instance receives this same object, so configuration loaded by
                // Init, or changed through SaveConfig or ClearConfig, is visible to all of them.
                return instance;
            }
        }
        #endregion

        #region 参数

        #region 仿真配置文件路径
        /// <summary>
        /// Path fragment that gets appended to Application.StartupPath with no separator added, so
        /// it must keep its leading backslash. For example, a startup folder of C:\App resolves to
        /// C:\App\Config\MemberSimulateConfig.xml. Init reads this file and SaveConfig(string)
        /// writes it.
        /// </summary>
        private string _memberSimulateConfigPath = @"\Config\MemberSimulateConfig.xml";//配置文件路径
        #endregion

        #region 配置文件路径
        /// <summary>
        /// Path fragment for the member settings file, resolved the same way as the simulation
        /// path. Init reads it, and SaveConfig() and ClearConfig write it.
        /// </summary>
        private string memberConfigPath = @"\Config\MemberConfig.xml";//配置文件路径
        #endregion

        #endregion

        #region 字段
        /// <summary>
        /// 会员中心
        /// </summary>
        private IMemberRepository _memberRepository;

        /// <summary>
        /// 模拟数据
        /// </summary>
        public List<Domain.Config.SimulationConfig> SimulateConfigInfo;

        #region MemberConfig
        /// <summary>
        /// Backing field for MemberConfig. It holds null until Init deserializes the XML file, and
        /// ClearConfig can later swap it for a fresh default object.
        /// </summary>
        private Domain.Config.MemberConfig memberConfig;
        /// <summary>
        /// 系统设置
        /// </summary>
        public Domain.Config.MemberConfig MemberConfig
        {
            get
            {
                return memberConfig;
            }
            // Only Init and ClearConfig replace the whole object. Callers change individual
            // settings on the object returned by the getter and then call SaveConfig to write
            // those changes to disk.
            private set
            {
                this.memberConfig = value;
            }
        }
        #endregion
        #endregion

        #region 事件

        /// <summary>
        /// Handler list behind OnConfigChanged. It is changed only through the compare-exchange
        /// loops in add and remove, it is invoked by both SaveConfig overloads, and it is null
        /// whenever no handler is subscribed.
        /// </summary>
        private EventHandler configChanged;
        /// <summary>
        /// 系统配置改变事件
        /// </summary>
        public event EventHandler OnConfigChanged
        {
            // Lock-free subscribe. The loop reads the current delegate, builds a new combined
            // delegate, and stores it only if the field still holds the value it read. If another
            // thread changed the field in the meantime, CompareExchange returns that other value
            // and the loop tries again with fresh data.
            add
            {
                EventHandler eh, tmp;
                do
                {
                    eh = this.configChanged;
                    // Delegates are immutable, so Combine produces a new object and leaves the
                    // delegate in eh untouched. That is why a failed exchange can simply start
                    // over without undoing anything.
                    tmp = (EventHandler)Delegate.Combine(eh, value);
                }
                while (Interlocked.CompareExchange(ref this.configChanged, tmp, eh) != eh);
            }
            // Lock-free unsubscribe using the same retry pattern. Removing a handler that was
            // never added leaves the list as it is. Removing the last handler sets the field to
            // null, and both SaveConfig overloads check for null before invoking.
            remove
            {
                EventHandler eh, tmp;
                do
                {
                    eh = this.configChanged;
                    tmp = (EventHandler)Delegate.Remove(eh, value);
                }
                while (Interlocked.CompareExchange(ref this.configChanged, tmp, eh) != eh);
            }
        }
        #endregion

        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public MemberService(IMemberRepository memberRepository)
        {
            // Only the repository is stored here. Neither configuration file is read in the
            // constructor, so MemberConfig and SimulateConfigInfo remain null until Init is
            // called.
            this._memberRepository = memberRepository;
        }
        #endregion

        #region 方法

        #region 获取卡种列表
        /// <summary>
        /// 获取卡种列表
        /// </summary>
        /// <returns></returns>
        public ResultModel<List<Domain.Model.MemberInfo>> GetCardList()
        {
            // Sets the pattern most fetch methods below follow. A null response and a non-Success
            // RepositoryCode both give ResultCode.Fail, while a Status other than 1 gives
            // ResultCode.Error. The last two carry the server's Info text, so callers can tell
            // transport problems apart from refusals by the back end.
            ResponseModel response = this._memberRepository.GetCardList(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey);
            if (response == null)
                return new ResultModel<List<Domain.Model.MemberInfo>> { Result = ResultCode.Fail, Message = "无法获取信息列表，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<List<Domain.Model.MemberInfo>> { Result = ResultCode.Fail, Message = response.Info };
            // Status is the back end's own success flag, and only the value 1 counts as success. A
            // call that succeeds at the transport level but comes back with a different status
            // still ends here as an Error.
            if (response.Status != 1)
                return new ResultModel<List<Domain.Model.MemberInfo>> { Result = ResultCode.Error, Message = response.Info };

            // When JsonHelper returns null for the Data payload, the caller gets an Error with a
            // retry message rather than a Success holding an empty list.
            List<MemberInfo> memList = JsonHelper.Deserialize<List<MemberInfo>>(response.Data);
            if (memList == null)
                return new ResultModel<List<Domain.Model.MemberInfo>> { Result = ResultCode.Error, Message = "无法获取信息列表，请再次获取！" };
            return new ResultModel<List<MemberInfo>>
            {
                Result = ResultCode.Success,
                Data = memList
            };
        }
        #endregion

        #region 获取注册时间以及认证时间
        /// <summary>
        /// 获取注册时间以及认证时间
        /// </summary>
        /// <returns></returns>
        public ResultModel<RegisterInfo> GetRegisterInfo()
        {
            // Follows the same four checks as GetCardList, but Data is read as a single
            // RegisterInfo object instead of a list.
            ResponseModel response = this._memberRepository.GetRegisterInfo(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey);
            if (response == null)
                return new ResultModel<RegisterInfo> { Result = ResultCode.Fail, Message = "无法获取信息，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<RegisterInfo> { Result = ResultCode.Fail, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<RegisterInfo> { Result = ResultCode.Error, Message = response.Info };

            // Despite the variable's name, this holds a single RegisterInfo. A null result becomes
            // an Error with the retry message.
            RegisterInfo memList = JsonHelper.Deserialize<RegisterInfo>(response.Data);
            if (memList == null)
                return new ResultModel<RegisterInfo> { Result = ResultCode.Error, Message = "无法获取信息，请再次获取！" };
            return new ResultModel<RegisterInfo>
            {
                Result = ResultCode.Success,
                Data = memList
            };
        }
        #endregion

        #region 获取会员列表
        /// <summary>
        /// 获取会员列表
        /// </summary>
        /// <param name="page">分步检索</param>
        /// <param name="cardId">卡种ID(默认为空)</param>
        /// <param name="keyWord">检索词(姓名或卡号或联系方式)</param>
        /// <returns></returns>
        public ResultModel<MemberInfoList> GetMemberList(Page page, string cardId = "", string keyWord = "")
        {
            // The paging object and both filters are forwarded unchanged. An empty cardId or
            // keyWord is the default, and deciding what an empty filter means is left to the
            // repository.
            ResponseModel response = this._memberRepository.GetMemberList(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey, page, cardId, keyWord);
            if (response == null)
                return new ResultModel<MemberInfoList> { Result = ResultCode.Fail, Message = "无法获取信息列表，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<MemberInfoList> { Result = ResultCode.Fail, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<MemberInfoList> { Result = ResultCode.Error, Message = response.Info };

            MemberInfoList memList = JsonHelper.Deserialize<MemberInfoList>(response.Data);
            if (memList == null)
                return new ResultModel<MemberInfoList> { Result = ResultCode.Error, Message = "无法获取信息列表，请再次获取！" };
            // A side effect on the caller's Page object. The total count from the reply is written
            // into page.DataCount, so a reply with Count 37 leaves page.DataCount at 37 for the
            // pager. This happens only on the success path; on any failure DataCount keeps its
            // previous value.
            page.DataCount = memList.Count;
            return new ResultModel<MemberInfoList>
            {
                Result = ResultCode.Success,
                Data = memList
            };
        }
        #endregion

        #region 获取会员信息
        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="cardNum">卡号</param>
        /// <param name="memberid">会员ID</param>
        /// <returns></returns>
        public ResultModel<MemberInfo> GetMemberDetail(string cardnum = "", int memberid = 0)
        {
            // Card number and member id are both optional and are both forwarded as given; this
            // method does not choose between them. The reply goes through the usual four checks
            // and is read as a single MemberInfo.
            ResponseModel response = this._memberRepository.GetUserInfo(GlobalCacheService.Instance.ProgramConfig.LfKey,
                GlobalCacheService.Instance.ProgramConfig.LfSecretKey, cardnum, memberid);
            if (response == null)
                return new ResultModel<MemberInfo> { Result = ResultCode.Fail, Message = "无法获取信息，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<MemberInfo> { Result = ResultCode.Fail, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<MemberInfo> { Result = ResultCode.Error, Message = response.Info };

            MemberInfo mem = JsonHelper.Deserialize<MemberInfo>(response.Data);
            if (mem == null)
                return new ResultModel<MemberInfo> { Result = ResultCode.Error, Message = "无法获取信息，请再次获取！" };
            return new ResultModel<MemberInfo>
            {
                Result = ResultCode.Success,
                Data = mem
            };
        }
        #endregion

        #region 注册
        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="cardNum">卡号(默认为空)</param>
        /// <param name="cardId">卡种(默认为空)(如果卡种为空，会获取第一个卡种)</param>
        /// <param name="name">姓名（默认为空）</param>
        /// <param name="genderEnum">性别(默认为空)</param>
        /// <param name="telPhone">手机(默认为空)</param>
        /// <param name="portrait">头像(默认为空)</param>
        /// <param name="notes">备注(默认为空)</param>
        /// <param name="password">密码(默认为空)(如果为空，和手机号码保持一致)</param>
        /// <returns></returns>
        public ResultModel<string> Register(string cardNum = "", string cardId = "", string name = "", GenderEnum genderEnum = GenderEnum.None, string telPhone = "", string portrait = "", string notes = "", string password = "")
        {
            // Starts out assuming failure: an Error with a generic message. That result is
            // overwritten only when registration succeeds, when the back end sends its own Info
            // text, or when an exception is caught.
            ResultModel<string> result = new ResultModel<string> { Result = ResultCode.Error, Message = "注册失败！" };
            try
            {
                // The repository takes cardId before cardNum, the reverse of this method's
                // parameter order, so keep the two in step if either signature changes. The gender
                // enum is sent as its underlying int value, which includes GenderEnum.None when no
                // gender is given.
                ResponseModel response = this._memberRepository.AddMember(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey, cardId, cardNum, name, (int)genderEnum, telPhone, portrait, notes, password);
                if (response != null)
                {
                    // Success needs both a Success RepositoryCode and Status 1. Otherwise the
                    // Result stays Error, and the message is replaced by response.Info only when
                    // Info has visible text; if not, the generic failure message remains.
                    if (response.Result == RepositoryCode.Success && response.Status == 1)
                    {
                        result.Result = ResultCode.Success;
                        result.Message = "注册成功！";

                    }
                    else if (!string.IsNullOrWhiteSpace(response.Info))
                    {
                        result.Message = response.Info;
                    }
                }
                else
                {
                    // A null response keeps the Error code but switches to a message that asks the
                    // user to try registering again.
                    result.Result = ResultCode.Error;
                    result.Message = "暂时无法注册，请再次尝试注册！";
                }
            }
            catch
            {
                // Any exception thrown by the repository call becomes ResultCode.Fail, unlike the
                // Error used for refusals by the back end. The exception itself is neither logged
                // nor passed on.
                result.Result = ResultCode.Fail;
                result.Message = "注册发生错误";
            }
            return result;
        }
        #endregion

        #region 绑定实体卡
        /// <summary>
        /// 绑定实体卡
        /// </summary>
        /// <param name="memberid">会员卡ID(默认为空)</param>
        /// <param name="cardnum">卡号(默认为空)</param>
        /// <returns></returns>
        public ResultModel<string> EditMember(string memberid = "", string cardnum = "")
        {
            // Follows the same result-building scheme as Register, applied to binding a physical
            // card number to a member. The result starts as an Error with a binding-failed
            // message.
            ResultModel<string> result = new ResultModel<string> { Result = ResultCode.Error, Message = "绑定失败！" };
            try
            {
                // Member id and card number are passed as strings, in the same order as this
                // method's parameters.
                ResponseModel response = this._memberRepository.EditMember(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey, memberid, cardnum);
                if (response != null)
                {
                    // Both the RepositoryCode and Status 1 must indicate success before the result
                    // is switched to Success with the bound message; otherwise the server's Info
                    // text, if it has any, replaces the default message.
                    if (response.Result == RepositoryCode.Success && response.Status == 1)
                    {
                        result.Result = ResultCode.Success;
                        result.Message = "绑定成功！";
                    }
                    else if (!string.IsNullOrWhiteSpace(response.Info))
                    {
                        result.Message = response.Info;
                    }
                }
                else
                {
                    // A null response keeps the Error code with a try-again-later message, while a
                    // thrown exception below becomes Fail.
                    result.Result = ResultCode.Error;
                    result.Message = "暂时无法操作，请稍后重试！";
                }
            }
            catch
            {
                result.Result = ResultCode.Fail;
                result.Message = "操作发生错误";
            }
            return result;
        }
        #endregion

        #region 生成卡号
        /// <summary>
        /// 生成卡号
        /// </summary>
        /// <returns></returns>
        public string GenerateCardNum()
        {
            // Returns a plain string instead of a ResultModel, so every kind of failure (null
            // reply, bad code, bad status, unreadable data) collapses to string.Empty. Callers
            // must treat an empty string as meaning no number was generated.
            ResponseModel response = this._memberRepository.GetCardNum(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey);
            if (response == null || response.Result != RepositoryCode.Success || response.Status != 1)
                return string.Empty;
            // The reply is read as a MemberInfo only so that its CardNum can be picked out. If
            // Data has no card number, the result is whatever CardNum holds after deserialization.
            MemberInfo mem = JsonHelper.Deserialize<MemberInfo>(response.Data);
            if (mem == null)
                return string.Empty;
            return mem.CardNum;
        }
        #endregion

        #region 获取优惠券使用的弹窗(优惠券)
        /// <summary>
        /// 获取优惠券使用的弹窗(优惠券)
        /// </summary>
        /// <param name="memberId">会员ID(默认为0)</param>
        /// <param name="couponTypeId">优惠券类型(默认为0)</param>
        /// <param name="remarks">备注(默认为空)</param>
        /// <returns></returns>
        public ResultModel<string> SendPlatPass(int memberId = 0, int couponTypeId = 0, string remarks = "")
        {
            // Forwards the member id, coupon type id and remarks. A successful result carries an
            // empty Data string, because the reply payload is not read at all.
            ResponseModel response = this._memberRepository.SendPlatPass(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                memberId, couponTypeId, remarks);

            if (response == null)
                return new ResultModel<string> { Result = ResultCode.Fail, Message = "无法获取信息，请再次获取！" };
            // Unlike the fetch methods, a non-Success RepositoryCode is reported here as Error
            // rather than Fail. Only a null response gives Fail. SendAlipass and SendWxpass use
            // the same mapping.
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<string> { Result = ResultCode.Error, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<string> { Result = ResultCode.Error, Message = response.Info };

            return new ResultModel<string>
            {
                Result = ResultCode.Success,
                Data = string.Empty
            };
        }
        #endregion

        #region 获取优惠券使用的弹窗(券码券和口令券)
        /// <summary>
        /// 获取优惠券使用的弹窗(券码券和口令券)
        /// </summary>
        /// <param name="tplId">优惠券类型(默认为0)</param>
        /// <param name="openId">OPENID(默认为空)</param>
        /// <returns></returns>
        public ResultModel<string> SendAlipass(string tplId, string openId)
        {
            // Passes tplId and openId through unchanged. Success is judged only on the repository
            // code and Status 1, and the Data payload is ignored.
            ResponseModel response = this._memberRepository.SendAlipass(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                tplId, openId);

            if (response == null)
                return new ResultModel<string> { Result = ResultCode.Fail, Message = "无法获取信息，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<string> { Result = ResultCode.Error, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<string> { Result = ResultCode.Error, Message = response.Info };

            return new ResultModel<string>
            {
                Result = ResultCode.Success,
                Data = string.Empty
            };
        }

        #endregion

        #region 获取优惠券使用的弹窗(微信)
        /// <summary>
        /// 获取优惠券使用的弹窗(微信)
        /// </summary>
        /// <param name="cardId">优惠券类型(默认为0)</param>
        /// <param name="wechaId">微信ID(默认为空)</param>
        /// <returns></returns>
        public ResultModel<string> SendWxpass(string cardId, string wechaId)
        {
            // Same shape as SendAlipass, with cardId and wechaId forwarded. Success returns an
            // empty Data string.
            ResponseModel response = this._memberRepository.SendWxpass(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                cardId, wechaId);

            if (response == null)
                return new ResultModel<string> { Result = ResultCode.Fail, Message = "无法获取信息，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<string> { Result = ResultCode.Error, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<string> { Result = ResultCode.Error, Message = response.Info };

            return new ResultModel<string>
            {
                Result = ResultCode.Success,
                Data = string.Empty
            };
        }
        #endregion

        #region 获取充值规则列表
        /// <summary>
        /// 获取充值规则列表
        /// </summary>
        /// <param name="memberId">会员ID(默认为0)</param>
        /// <returns></returns>
        public ResultModel<List<RuleInfo>> GetRuleList(int memberId = 0)
        {
            // Fetches the recharge rules for a member, with 0 as the default id; how the back end
            // treats 0 is not decided here. The reply goes through the standard checks and is read
            // as a list of RuleInfo.
            ResponseModel response = this._memberRepository.GetRuleList(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey, memberId);
            if (response == null)
                return new ResultModel<List<RuleInfo>> { Result = ResultCode.Fail, Message = "无法获取信息列表，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<List<RuleInfo>> { Result = ResultCode.Fail, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<List<RuleInfo>> { Result = ResultCode.Error, Message = response.Info };

            List<RuleInfo> mem = JsonHelper.Deserialize<List<RuleInfo>>(response.Data);
            if (mem == null)
                return new ResultModel<List<RuleInfo>> { Result = ResultCode.Error, Message = "无法获取信息列表，请再次获取！" };
            return new ResultModel<List<RuleInfo>>
            {
                Result = ResultCode.Success,
                Data = mem
            };
        }
        #endregion

        #region 获取充次规则列表
        /// <summary>
        /// 获取充次规则列表
        /// </summary>
        /// <param name="memberId">会员ID(默认为0)</param>
        /// <returns></returns>
        public ResultModel<List<RenewalRuleInfo>> GetTimesRuleList(int memberId = 0)
        {
            // Same flow as GetRuleList, but the reply is read as RenewalRuleInfo entries, the
            // rules used by TimesRecharge.
            ResponseModel response = this._memberRepository.GetTimesRuleList(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey, memberId);
            if (response == null)
                return new ResultModel<List<RenewalRuleInfo>> { Result = ResultCode.Fail, Message = "无法获取信息列表，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<List<RenewalRuleInfo>> { Result = ResultCode.Fail, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<List<RenewalRuleInfo>> { Result = ResultCode.Error, Message = response.Info };

            List<RenewalRuleInfo> mem = JsonHelper.Deserialize<List<RenewalRuleInfo>>(response.Data);
            if (mem == null)
                return new ResultModel<List<RenewalRuleInfo>> { Result = ResultCode.Error, Message = "无法获取信息列表，请再次获取！" };
            return new ResultModel<List<RenewalRuleInfo>>
            {
                Result = ResultCode.Success,
                Data = mem
            };
        }
        #endregion

        #region 会员消费
        /// <summary>
        /// 会员消费
        /// </summary>
        /// <param name="memberId">会员ID(默认为0)</param>
        /// <param name="totalprice">对应支付原价</param>
        /// <param name="couponId">使用的优惠券ID(默认为0)</param>
        /// <param name="actualPrice">实收金额(默认为0)</param>
        /// <param name="balance">会员账户支付金额(默认为0)</param>
        /// <param name="otherPayAmount">其他支付方式支付金额(默认为0)</param>
        /// <param name="reverSeId">toker令牌(默认为空)</param>
        /// <param name="cardId">支出卡种ID(默认为0)</param>
        /// <param name="notes">备注(默认为空)</param>
        /// <param name="mobileAmount">移动支付支付金额(默认为0)</param>
        /// <param name="payTypeEnum">移动支付类型(默认为外卡模式)</param>
        /// <param name="orderId">单号(移动支付优先)(默认为空)</param>
        /// <returns></returns>
        public bool PayOrder(int memberId = 0, decimal totalprice = 0, int couponId = 0, decimal actualPrice = 0, decimal balance = 0, decimal otherPayAmount = 0, string reverSeId = "", int cardId = 0, string notes = "", decimal mobileAmount = 0, Domain.Enum.PayTypeEnum payTypeEnum = Domain.Enum.PayTypeEnum.ExService, string orderId = "")
        {
            // The acting staff id is read from the cached session, so a logged-in session must
            // exist before a payment is sent. Each payment is recorded against that staff member.
            int staffId = GlobalCacheService.Instance.Session.Id;

            // Parameter order must match the repository signature exactly: many of these arguments
            // are decimals or ints that the compiler cannot tell apart if they are swapped. Only
            // staffId is supplied by the service rather than by the caller.
            ResponseModel response = this._memberRepository.PayOrder(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                memberId, totalprice,couponId, actualPrice, balance, otherPayAmount, reverSeId,cardId, notes, mobileAmount,payTypeEnum,orderId,staffId);
            // The Info of any non-null reply goes to the error log before the checks run, so
            // successful payments also leave a log entry. Each failure branch below then adds its
            // own message.
            if (response != null)
                LogUtil.ErrorLog(response.Info);
            if (response == null)
            {
                LogUtil.ErrorLog("会员消费返回数据为null");
                return false;
            }
            // A failed repository call and a non-1 status are logged with the same prefix and both
            // return false. The bool result hides which of the two happened, so the log is the
            // only place to tell them apart.
            if (response.Result != RepositoryCode.Success)
            {
                LogUtil.ErrorLog("会员消费失败：" + response.Info);
                return false;
            }
            if (response.Status != 1)
            {
                LogUtil.ErrorLog("会员消费失败：" + response.Info);
                return false;
            }

            // Data is deserialized into PayOrderInfo only to confirm that it can be read. The
            // object is then discarded, and the caller learns nothing but true or false.
            PayOrderInfo mem = JsonHelper.Deserialize<PayOrderInfo>(response.Data);
            if (mem == null)
            {
                LogUtil.ErrorLog("会员消费数据格式有错：" + response.Info);
                return false;
            }
            return true;
        }
        #endregion

        #region 会员充值


        /// <summary>
        /// 会员充值
        /// </summary>
        /// <param name="memberId">会员ID(默认为0)</param>
        /// <param name="ruleId">充值规则ID(默认为0)</param>
        /// <param name="recAmount">实际充值金额(默认为0)</param>
        /// <param name="reverseId">令牌(默认为空)</param>
        /// <param name="mobileAmount">移动支付金额(默认为0)</param>
        /// <param name="payTypeEnum">移动支付类型(默认为外卡模式)</param>
        /// <param name="orderId">单号(移动支付优先)(默认为空)</param>
        /// <param name="byCash">员工存现(默认为0)</param>
        /// <param name="remarks">备注(默认为空)</param>
        /// <param name="np_commender">会员推荐人</param>
        /// <returns></returns>
        public bool Recharge(int memberId = 0, int ruleId = 0, decimal recAmount = 0, string reverseId = "", decimal mobileAmount = 0m, PayTypeEnum payTypeEnum = PayTypeEnum.ExService, string orderId = "", decimal byCash = 0m, string remarks = "", string np_commender = "")
        {
            // Records the recharge against the logged-in staff member, exactly as PayOrder does.
            int staffId = GlobalCacheService.Instance.Session.Id;

            // The repository receives staffId between byCash and remarks, which is not where it
            // sits in this method's parameter list. When editing the call, match the repository's
            // argument order rather than this method's.
            ResponseModel response = this._memberRepository.Recharge(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                memberId, ruleId, recAmount, reverseId, mobileAmount, payTypeEnum, orderId, byCash, staffId, remarks, np_commender);
            // Unlike PayOrder, none of the failure branches here write to the log, so a false
            // return gives no hint about which check rejected the reply.
            if (response == null)
                return false;
            if (response.Result != RepositoryCode.Success)
                return false;
            if (response.Status != 1)
                return false;
            // As in PayOrder, the PayOrderInfo is built only as a format check. A null result
            // turns an otherwise successful recharge into false.
            PayOrderInfo order = JsonHelper.Deserialize<PayOrderInfo>(response.Data);
            if (order == null)
                return false;
            return true;
        }
        #endregion

        #region 会员充次
        /// <summary>
        /// 会员充次
        /// </summary>
        /// <param name="memberId">会员ID</param>
        /// <param name="ruleId">充值规则ID</param>
        /// <param name="totalPrice">充值金额</param>
        /// <param name="reverseId">toker令牌(默认为空)</param>
        /// <param name="payTypeEnum">移动支付类型(默认为外卡模式)</param>
        /// <returns></returns>
        public bool TimesRecharge(int memberId, int ruleId, decimal totalPrice, string reverseId = "", PayTypeEnum payTypeEnum = PayTypeEnum.ExService)
        {
            // Staff id is taken from the session here too, while memberId, ruleId and totalPrice
            // are required arguments with no defaults.
            int staffId = GlobalCacheService.Instance.Session.Id;

            ResponseModel response = this._memberRepository.TimesRecharge(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                 memberId, ruleId, totalPrice, reverseId, payTypeEnum, staffId);
            if (response == null)
                return false;
            if (response.Result != RepositoryCode.Success)
                return false;
            if (response.Status != 1)
                return false;
            // No payload is read. Success depends solely on the repository code and on Status
            // being 1.
            return true;
        }
        #endregion

        #region 获取积分授予
        /// <summary>
        /// 获取积分授予
        /// </summary>
        /// <returns></returns>
        public ResultModel<List<ScoreInfo>> GetScoreReason()
        {

            // Loads the list of reasons that can be given when granting points; SendScore's reason
            // parameter is meant to come from this list.
            ResponseModel response = this._memberRepository.GetReasons(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey);
            if (response == null)
                return new ResultModel<List<ScoreInfo>> { Result = ResultCode.Fail, Message = "无法获取信息，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<List<ScoreInfo>> { Result = ResultCode.Fail, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<List<ScoreInfo>> { Result = ResultCode.Error, Message = response.Info };
            List<ScoreInfo> score = JsonHelper.Deserialize<List<ScoreInfo>>(response.Data);
            // A null payload is reported as a configuration problem, telling the user to set up
            // grant reasons in the back end first, rather than as the usual retry message.
            if (score == null)
                return new ResultModel<List<ScoreInfo>> { Result = ResultCode.Error, Message = "未配置积分授予理由, 请先在后台配置积分授予理由。" };
            return new ResultModel<List<ScoreInfo>>
            {
                Result = ResultCode.Success,
                Data = score
            };
        }
        #endregion

        #region 积分授予
        /// <summary>
        /// 积分授予
        /// </summary>
        /// <param name="memberId">会员ID(默认为0)</param>
        /// <param name="score">积分(默认为0)(不能低于规则的设置的积分范围)</param>
        /// <param name="reason">理由(默认为空)</param>
        /// <param name="notes">备注(默认为空)</param>
        /// <returns></returns>
        public ResultModel<string> SendScore(int memberId = 0, int score = 0, string reason = "", string notes = "")
        {

            // The grant is attributed to the session's staff id rather than to a value supplied by
            // the caller.
            int staffId = GlobalCacheService.Instance.Session.Id;

            // ReScore takes score, reason and notes before memberId and staffId, an order that
            // differs from this method's own parameters.
            ResponseModel response = this._memberRepository.ReScore(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey, score, reason, notes, memberId, staffId);
            if (response == null)
                return new ResultModel<string> { Result = ResultCode.Fail, Message = "无法获取信息，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<string> { Result = ResultCode.Fail, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<string> { Result = ResultCode.Error, Message = response.Info };
            // Data is not deserialized. Whatever object the repository placed there is returned
            // through ToString, so the form of the string depends on that object's type.
            object data = response.Data;
            if (data == null)
                return new ResultModel<string> { Result = ResultCode.Error, Message = "无法获取信息，请再次获取！" };
            return new ResultModel<string>
            {
                Result = ResultCode.Success,
                Data = data.ToString()
            };
        }
        #endregion

        #region 积分核销
        /// <summary>
        /// 积分核销
        /// </summary>
        /// <param name="score">积分</param>
        /// <param name="info">理由(默认为空)</param>
        /// <param name="memberId">会员ID</param>
        /// <param name="staffId">员工ID</param>
        /// <returns></returns>
        public ResultModel<string> MemberDelscore(int score, string info, int memberId, int staffId)
        {
            try
            {
                // The session's staff id is what gets sent to the repository. Points, info and
                // member id go through in that order.
                ResponseModel response = this._memberRepository.MemberDelscore(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey, score, info, memberId, GlobalCacheService.Instance.Session.Id);
                if (response == null)
                    return new ResultModel<string> { Result = ResultCode.Fail, Message = "无法获取信息，请再次获取！" };
                if (response.Result != RepositoryCode.Success)
                    return new ResultModel<string> { Result = ResultCode.Fail, Message = response.Info };
                if (response.Status != 1)
                    return new ResultModel<string> { Result = ResultCode.Error, Message = response.Info };
                // As in SendScore, a non-null Data is turned into a string with ToString and
                // returned as the result.
                object data = response.Data;
                if (data == null)
                    return new ResultModel<string> { Result = ResultCode.Error, Message = "无法获取信息，请再次获取！" };
                return new ResultModel<string>
                {
                    Result = ResultCode.Success,
                    Data = data.ToString()
                };
            }
            catch (Exception ex)
            {
                // Any exception from the call or from the checks is written to the behaviour log,
                // and the caller receives an Error with a fixed write-off-failed message.
                LogUtil.BehaviorLog(string.Format("积分核销失败"), ex);
                return new ResultModel<string> { Result = ResultCode.Error, Message = "积分核销失败" };
            }

        }
        #endregion

        #region 会员授予积分/核销积分小票

        /// <summary>
        /// Prints a points-granted or points-written-off receipt. The result starts as an Error
        /// carrying a printer message and is returned unchanged when both voucher flags are off, so
        /// with receipts disabled this method reports Error while PrintVoucher reports Success.
        /// </summary>
        public ResultModel<String> PrintScoreVoucher(int score, string notes, string reason, MemberInfo memberInfo, MemberScoreType scoreType)
        {
            ResultModel<String> result = new ResultModel<string>();
            result.Result = ResultCode.Error;
            result.Message = "打印失败,请检查您的打印机";
            // Reads the singleton's MemberConfig instead of this object's. The settings therefore
            // come from the shared instance, which must have been through Init, and the check runs
            // outside the try block.
            bool print = Instance.MemberConfig.PrintCustomerVoucher || Instance.MemberConfig.PrintBusinessVoucher;
            if (!print)
            {
                return result;
            }



            // A printer name equal to the fixed disable text, or an empty name, means printing is
            // switched off. The caller gets a distinct message asking for printing to be turned
            // on.
            string printName = Instance.MemberConfig.PrintName;
            if (printName == "关闭打印功能" || string.IsNullOrEmpty(printName))
            {
                result.Message = "打印功能被关闭,请开启动打印功能";
                return result;
            }
            //打印
            try
            {
                //打印小票
                PrintUtil printUtil = new PrintUtil(252);
                // Records whether the shop copy was sent, so the customer copy knows whether to
                // wait before printing. The shop copy is always sent first.
                bool isPrint = false;
                if (Instance.MemberConfig.PrintBusinessVoucher)
                {
                    List<MelreRo.FenneVex.Common.PrintHelper.ContentProperty> list = CreatePrintScoreSource(score, notes, reason, memberInfo, scoreType, PrintTypeEnum.Shop);
                    printUtil.Print(printName, list.ToArray());
                    isPrint = true; 
                }
                if (Instance.MemberConfig.PrintCustomerVoucher)
                {
                    // Waits one second (1 × 1000 ms) between the two copies when both are printed.
                    // PrintVoucher waits two seconds in the same situation.
                    if (isPrint)
                        System.Threading.Thread.Sleep(Convert.ToInt32(1) * 1000);
                    // The customer copy is built separately because its title begins with a
                    // different prefix.
                    List<MelreRo.FenneVex.Common.PrintHelper.ContentProperty> list = CreatePrintScoreSource(score, notes, reason, memberInfo, scoreType, PrintTypeEnum.Customer);
                    printUtil.Print(printName, list.ToArray());
                }
                // Success means both Print calls returned without throwing. Nothing here confirms
                // that paper actually came out.
                result.Result = ResultCode.Success;
                result.Message = string.Empty;
            }
            catch (Exception ex)
            {
                // Any exception, whether from PrintUtil or from building content, becomes an Error
                // with the printer message and is recorded in the behaviour log.
                LogUtil.BehaviorLog(string.Format("打印失败,请检查您的打印机"), ex);
                result.Result = ResultCode.Error;
                result.Message = "打印失败,请检查您的打印机";
            }
            return result;
        }
        /// <summary>
        /// Builds the receipt lines in printed order: title, card number, time, reason (grant
        /// only), change, resulting balance, print time and notes, followed by optional blank
        /// lines. An exception part-way through is logged and the partly built list is returned, so
        /// a receipt can print with lines missing instead of failing.
        /// </summary>
        private List<ContentProperty> CreatePrintScoreSource(int score, string notes, string reason, MemberInfo memberInfo, MemberScoreType scoreType, PrintTypeEnum printType)
        {
            List<MelreRo.FenneVex.Common.PrintHelper.ContentProperty> list = new List<MelreRo.FenneVex.Common.PrintHelper.ContentProperty>();
            
            try
            {

                // The title and the points-change line use size 12. All other lines use size 8 in
                // the font named in the print config, drawn with a black brush.
                list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = GetScoreTitle(printType, scoreType), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("会员卡号：{0}", memberInfo.true_cardnum), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                
                list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = GetScoreTime(scoreType), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });

                // The reason line is printed only for a grant. A write-off receipt goes straight
                // from the time line to the points change.
                if(scoreType==MemberScoreType.Grant )
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("授予理由：{0}", reason), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("积分变化：{0}", GtScoreValueDisplay(score, scoreType)), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                // The balance is worked out locally from memberInfo.Avail_score, not fetched from
                // the server. With Avail_score 500 and score 120, a grant prints 620 and any other
                // type prints 380, so callers must pass the member as read before the change.
                list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = String.Format("账户积分：{0}", scoreType == MemberScoreType.Grant ? memberInfo.Avail_score + score : memberInfo.Avail_score - score), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("打印时间：{0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("备注：{0}", notes), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                // Trailing blank lines are added only when IsPrintNullLine is set. PrintNullNum is
                // text: empty text counts as "0", and "3" adds three empty lines. Text that
                // Convert.ToInt32 cannot parse throws, and the catch below keeps the lines built
                // so far.
                if (Instance.MemberConfig.IsPrintNullLine)
                {
                    var lineNum = Convert.ToInt32(!string.IsNullOrEmpty(Instance.MemberConfig.PrintNullNum) ? Instance.MemberConfig.PrintNullNum : "0");
                    if (lineNum > 0)
                    {
                        for (var i = 0; i < lineNum; i++)
                        {
                            list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format(""), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                        }
                    }
                }
                    
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("积分打印错误", ex);
            }
            return list;
        }

        /// <summary>
        /// The title is a copy prefix plus an action suffix: Customer with Grant gives the
        /// customer-copy prefix followed by the points-granted text. Enum values not handled here
        /// contribute an empty part, leaving a title with only a prefix or only a suffix.
        /// </summary>
        private string GetScoreTitle(PrintTypeEnum printType, MemberScoreType scoreType)
        {
            string title = string.Empty;
            if (printType == PrintTypeEnum.Shop)
            {
                title = "商户联-";
            }
            else if (printType == PrintTypeEnum.Customer)
            {
                title = "客户联-";
            }
            if (scoreType == MemberScoreType.Verification)
            {
                title += "积分核销";
            }
            else if (scoreType == MemberScoreType.Grant)
            {
                title += "积分授予";
            }
            return title;
        }

        /// <summary>
        /// Adds a sign to the points value shown on the receipt: 50 becomes "-50" for a write-off
        /// and "+50" for a grant. Because score.ToString already includes the minus sign, a
        /// negative grant would print as "+-50".
        /// </summary>
        private string GtScoreValueDisplay(int score, MemberScoreType scoreType)
        {
            string value = score.ToString();
            if (scoreType == MemberScoreType.Verification)
            {
                value = "-" + value;
            }
            else if (scoreType == MemberScoreType.Grant)
            {
                value = "+" + value;
            }
            return value;
        }

        /// <summary>
        /// Labels the current local time as either a write-off time or a grant time. Any other type
        /// returns an empty string, which still takes up an empty line on the receipt.
        /// </summary>
        private string GetScoreTime(MemberScoreType scoreType)
        {
            if (scoreType == MemberScoreType.Verification)
            {
                return string.Format("核销时间：{0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else if (scoreType== MemberScoreType.Grant)
            {
                return string.Format("授予时间：{0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            return string.Empty;
        }
        #endregion

        #region 兑换计算
        /// <summary>
        /// 兑换计算
        /// </summary>
        /// <param name="memberId">会员ID</param>
        /// <param name="totalPrice">消费金额</param>
        /// <returns></returns>
        public ResultModel<CouponInfo> MemcComputeDiscount(int memberId, decimal totalPrice)
        {
            // Asks the back end what discount applies to a member for a given total. The reply
            // goes through the usual checks and is read as a single CouponInfo.
            ResponseModel response = this._memberRepository.MemcComputeDiscount(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                 memberId, totalPrice);
            if (response == null)
                return new ResultModel<CouponInfo> { Result = ResultCode.Fail, Message = "无法获取信息，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<CouponInfo> { Result = ResultCode.Fail, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<CouponInfo> { Result = ResultCode.Error, Message = response.Info };
            CouponInfo coupon = JsonHelper.Deserialize<CouponInfo>(response.Data);
            if (coupon == null)
                return new ResultModel<CouponInfo> { Result = ResultCode.Error, Message = "无法获取信息，请再次获取！" };
            return new ResultModel<CouponInfo>
            {
                Result = ResultCode.Success,
                Data = coupon
            };
        }
        #endregion

        #region 计算兑换
        /// <summary>
        /// 计算兑换
        /// </summary>
        /// <param name="memberId">会员ID</param>
        /// <param name="totalPrice">消费金额</param>
        /// <param name="couponId">优惠券ID(默认为0)</param>
        /// <returns></returns>
        public ResultModel<CouponInfo> CalcComputeDiscount(int memberId, decimal totalPrice, int couponId = 0)
        {

            // Like MemcComputeDiscount, but also sends a coupon id; 0 is the default when no
            // coupon is chosen. The result is a CouponInfo or an Error with the retry message.
            ResponseModel response = this._memberRepository.CalcComputeDiscount(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
              memberId, totalPrice, couponId);
            if (response == null)
                return new ResultModel<CouponInfo> { Result = ResultCode.Fail, Message = "无法获取信息，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<CouponInfo> { Result = ResultCode.Fail, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<CouponInfo> { Result = ResultCode.Error, Message = response.Info };
            CouponInfo coupon = JsonHelper.Deserialize<CouponInfo>(response.Data);
            if (coupon == null)
                return new ResultModel<CouponInfo> { Result = ResultCode.Error, Message = "无法获取信息，请再次获取！" };
            return new ResultModel<CouponInfo>
            {
                Result = ResultCode.Success,
                Data = coupon
            };
        }
        #endregion

        #region 会员可用优惠券列表
        /// <summary>
        /// 会员可用优惠券列表
        /// </summary>
        /// <param name="memberId">会员ID</param>
        /// <returns></returns>
        public ResultModel<List<CouponInfo>> GetCardCouponListByMemId(int memberId = 0)
        {
            // Lists the coupons available to one member through the repository's GetCoupon call.
            // Fail and Error are used the same way as in GetCardList.
            ResponseModel response = this._memberRepository.GetCoupon(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
               memberId);
            if (response == null)
                return new ResultModel<List<CouponInfo>> { Result = ResultCode.Fail, Message = "无法获取信息列表，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<List<CouponInfo>> { Result = ResultCode.Fail, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<List<CouponInfo>> { Result = ResultCode.Error, Message = response.Info };
            List<CouponInfo> platList = JsonHelper.Deserialize<List<CouponInfo>>(response.Data);
            if (platList == null)
                return new ResultModel<List<CouponInfo>> { Result = ResultCode.Error, Message = "无法获取信息列表，请再次获取！" };
            return new ResultModel<List<CouponInfo>>
            {
                Result = ResultCode.Success,
                Data = platList
            };
        }
        #endregion

        #region 会员可用优惠券列表(优惠券)
        /// <summary>
        /// 会员可用优惠券列表(优惠券)
        /// </summary>
        /// <returns></returns>
        public ResultModel<List<CouponInfo>> GetCardCouponPLatList()
        {
            // Lists coupons without a member filter; only the LfKey pair is sent. The reply is
            // read as a list of CouponInfo.
            ResponseModel response = this._memberRepository.GetPlatPassList(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey);
            if (response == null)
                return new ResultModel<List<CouponInfo>> { Result = ResultCode.Fail, Message = "无法获取信息列表，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<List<CouponInfo>> { Result = ResultCode.Fail, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<List<CouponInfo>> { Result = ResultCode.Error, Message = response.Info };
            List<CouponInfo> platList = JsonHelper.Deserialize<List<CouponInfo>>(response.Data);
            if (platList == null)
                return new ResultModel<List<CouponInfo>> { Result = ResultCode.Error, Message = "无法获取信息列表，请再次获取！" };
            return new ResultModel<List<CouponInfo>>
            {
                Result = ResultCode.Success,
                Data = platList
            };
        }
        #endregion

        #region 会员可用优惠券列表(口令券)
        /// <summary>
        /// 会员可用优惠券列表(口令券)
        /// </summary>
        /// <returns></returns>
        public ResultModel<List<CouponInfo>> GetAlipassList()
        {
            // Same flow as GetCardCouponPLatList, but calls the repository's GetAlipassList.
            ResponseModel response = this._memberRepository.GetAlipassList(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey);
            if (response == null)
                return new ResultModel<List<CouponInfo>> { Result = ResultCode.Fail, Message = "无法获取信息列表，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<List<CouponInfo>> { Result = ResultCode.Fail, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<List<CouponInfo>> { Result = ResultCode.Error, Message = response.Info };
            List<CouponInfo> platList = JsonHelper.Deserialize<List<CouponInfo>>(response.Data);
            if (platList == null)
                return new ResultModel<List<CouponInfo>> { Result = ResultCode.Error, Message = "无法获取信息列表，请再次获取！" };
            return new ResultModel<List<CouponInfo>>
            {
                Result = ResultCode.Success,
                Data = platList
            };
        }
        #endregion

        #region 会员可用优惠券列表(微信)
        /// <summary>
        /// 会员可用优惠券列表(微信)
        /// </summary>
        /// <returns></returns>
        public ResultModel<List<CouponInfo>> GetWxpassList()
        {
            // Same flow again, using the repository's GetWxpassList, with the reply read into a
            // list of CouponInfo.
            ResponseModel response = this._memberRepository.GetWxpassList(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey);
            if (response == null)
                return new ResultModel<List<CouponInfo>> { Result = ResultCode.Fail, Message = "无法获取信息列表，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<List<CouponInfo>> { Result = ResultCode.Fail, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<List<CouponInfo>> { Result = ResultCode.Error, Message = response.Info };
            List<CouponInfo> wxList = JsonHelper.Deserialize<List<CouponInfo>>(response.Data);
            if (wxList == null)
                return new ResultModel<List<CouponInfo>> { Result = ResultCode.Error, Message = "无法获取信息列表，请再次获取！" };
            return new ResultModel<List<CouponInfo>>
            {
                Result = ResultCode.Success,
                Data = wxList
            };
        }
        #endregion

        #region 会员密码验证
        /// <summary>
        /// 会员密码验证
        /// </summary>
        /// <param name="memberId">会员ID</param>
        /// <param name="password">密码(明文)</param>
        /// <returns></returns>
        public ResultModel<string> MemberPaypwd(int memberId, string password)
        {
            // The plain-text password never leaves this method. It is encoded as UTF-8, hashed
            // with MD5, and the 16-byte hash is formatted by BitConverter as dash-separated hex
            // pairs.
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            // Removing the dashes and lowering the case leaves 32 lowercase hex characters, which
            // is the form sent to the back end. A null password makes Encoding.GetBytes throw
            // ArgumentNullException before any call is made.
            string passwordString = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(password))).Replace("-", "").ToLower();
            ResponseModel response = this._memberRepository.MemberPaypwd(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                memberId, passwordString);

            if (response == null)
                return new ResultModel<string> { Result = ResultCode.Fail, Message = "无法获取信息，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<string> { Result = ResultCode.Fail, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<string> { Result = ResultCode.Error, Message = response.Info };
            // Success only means the back end accepted the hash for this member. No data comes
            // back, so Data is set to an empty string.
            return new ResultModel<string>
            {
                Result = ResultCode.Success,
                Data = string.Empty
            };
        }
        #endregion

        #region 会员消费和充值小票

        /// <summary>
        /// Prints a payment or recharge receipt. The values come from dicItem, and the shop and
        /// customer copies are printed according to the voucher flags in the shared MemberConfig.
        /// </summary>
        public ResultModel<String> PrintVoucher(MemberTransTypeEnum transType, Dictionary<string, string> dicItem)
        {
            // With both voucher flags off there is nothing to print, and that is reported as
            // Success, unlike PrintScoreVoucher. This check runs before the data check, so empty
            // data is not reported in that case.
            if (!Instance.MemberConfig.PrintCustomerVoucher && !Instance.MemberConfig.PrintBusinessVoucher)
            {
                return new ResultModel<string> { Result = ResultCode.Success };
            }
            // A null or empty dictionary is refused with Fail before the printer name is checked.
            // Non-empty data must still contain every key that CreatePrintSource reads.
            if (dicItem == null || dicItem.Count == 0)
                return new ResultModel<string> { Result = ResultCode.Fail, Message = "打印数据为空" };
            // A local copy of the reference to the shared config. It points to the same object
            // that Instance.MemberConfig returns later in this method.
            Domain.Config.MemberConfig config = Instance.MemberConfig;
            string printName = config.PrintName;
            if (printName == "关闭打印功能" || string.IsNullOrEmpty(printName))
                return new ResultModel<string> { Result = ResultCode.Error, Message = "打印功能被关闭,请开启动打印功能" };
            //打印小票
            try
            {
                PrintUtil printUtil = null;
                // PaperWidth is compared as text. "80" pairs the constructor value 348 with the 80
                // mm size, and "58" pairs 252 with the 58 mm size. With any other value printUtil
                // stays null, the first Print call throws, and the catch reports it as a printer
                // failure.
                if(Instance.MemberConfig.PaperWidth == "80")
                {
                    printUtil = new PrintUtil(348);
                    printUtil.PaperSizeEnum = PrinterSize.Width80mm;
                }
                if (Instance.MemberConfig.PaperWidth == "58")
                {
                    printUtil = new PrintUtil(252);
                    printUtil.PaperSizeEnum = PrinterSize.Width58mm;
                }
                // Tracks whether the shop copy has gone out, so that the customer copy waits
                // before printing.
                bool isPrint = false;
                if (config.PrintBusinessVoucher)
                {
                    List<MelreRo.FenneVex.Common.PrintHelper.ContentProperty> list = CreatePrintSource(transType, dicItem, PrintTypeEnum.Shop);
                    printUtil.Print(printName, list.ToArray());
                    isPrint = true;
                }
                if (config.PrintCustomerVoucher)
                {
                    // Waits two seconds (2 × 1000 ms) between the shop copy and the customer copy
                    // when both are printed.
                    if (isPrint)
                        System.Threading.Thread.Sleep(Convert.ToInt32(2) * 1000);

                    List<MelreRo.FenneVex.Common.PrintHelper.ContentProperty> list = CreatePrintSource(transType, dicItem, PrintTypeEnum.Customer);
                    printUtil.Print(printName, list.ToArray());
                    isPrint = true;
                }
                return new ResultModel<string> { Result = ResultCode.Success };
            }
            catch (Exception ex)
            {
                // Exceptions raised while building content, including a key missing from dicItem
                // or an amount that cannot be parsed, arrive here together with printer errors.
                // They are all logged and reported with the same printer message.
                LogUtil.BehaviorLog(string.Format("打印失败,请检查您的打印机"), ex);
                return new ResultModel<string>
                {
                    Result = ResultCode.Error,
                    Message = "打印失败,请检查您的打印机"
                };
            }
        }
        /// <summary>
        /// 小票打印调用方法
        /// </summary>
        /// <param name="memberTransType">交易类型</param>
        /// <param name="printType">打印类型</param>
        /// <param name="dicItem">打印信息</param>
        /// <param name="isRePrint">是否为重打</param>
        /// <returns></returns>
        public ResultModel<String> PrintVoucherByType(MemberTransTypeEnum memberTransType, PrintTypeEnum printType, Dictionary<string, string> dicItem, bool isRePrint = false)
        {
            // Prints exactly one copy of the requested type and ignores both voucher flags. Only
            // the data and the printer name are checked, which suits reprinting a single copy on
            // request.
            if (dicItem == null || dicItem.Count == 0)
                return new ResultModel<string> { Result = ResultCode.Fail, Message = "打印数据为空" };
            Domain.Config.MemberConfig config = Instance.MemberConfig;
            string printName = config.PrintName;
            if (printName == "关闭打印功能" || string.IsNullOrEmpty(printName))
                return new ResultModel<string> { Result = ResultCode.Error, Message = "打印功能被关闭,请开启动打印功能" };
            //打印小票
            try
            {
                PrintUtil printUtil = null;
                if (Instance.MemberConfig.PaperWidth == "80")
                {
                    printUtil = new PrintUtil(348);
                    printUtil.PaperSizeEnum = PrinterSize.Width80mm;
                }
                if (Instance.MemberConfig.PaperWidth == "58")
                {
                    printUtil = new PrintUtil(252);
                    printUtil.PaperSizeEnum = PrinterSize.Width58mm;
                }
                // isRePrint is passed through so that the title gains the reprint marker. No pause
                // is needed because only one copy is sent.
                List<MelreRo.FenneVex.Common.PrintHelper.ContentProperty> list = CreatePrintSource(memberTransType, dicItem, printType, isRePrint);
                printUtil.Print(printName, list.ToArray());
                return new ResultModel<string> { Result = ResultCode.Success };
            }
            catch (Exception ex)
            {
                LogUtil.BehaviorLog(string.Format("打印失败,请检查您的打印机"), ex);
                return new ResultModel<string>
                {
                    Result = ResultCode.Error,
                    Message = "打印失败,请检查您的打印机"
                };
            }
        }


        /// <summary>
        /// Builds the lines for one copy from dicItem. Only OrderId is checked for presence. Every
        /// other key it reads must exist, or the lookup throws KeyNotFoundException. This method
        /// catches nothing, so the exception reaches the print method's catch. Convert.ToDecimal
        /// turns a null value into 0 and throws on non-numeric text.
        /// </summary>
        private List<ContentProperty> CreatePrintSource(MemberTransTypeEnum transType, Dictionary<string, string> dicItem, PrintTypeEnum printType, bool isRePrint = false)
        {
            List<MelreRo.FenneVex.Common.PrintHelper.ContentProperty> list = new List<MelreRo.FenneVex.Common.PrintHelper.ContentProperty>();
            string title = string.Empty;
            // Only Shop and Customer add lines. Any other print type leaves the list empty and
            // sends nothing but an empty job.
            switch (printType)
            {
                case PrintTypeEnum.Shop:
                    // Every transaction type other than PayOrder is labelled as a member recharge,
                    // both in the title and in the transaction-type line.
                    title = string.Format("商户联-{0}", transType == MemberTransTypeEnum.PayOrder ? "会员消费" : "会员充值");
                    if (isRePrint)
                        title += "(重打)";
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = title, Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("商户：{0}", GlobalCacheService.Instance.ShopConfig.NickName), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("门店：{0}", GlobalCacheService.Instance.ShopConfig.ShopName), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    // The order number line appears only when the key exists and its value has
                    // visible text. This is the one key lookup that is checked in advance.
                    if (dicItem.ContainsKey("OrderId") && !string.IsNullOrWhiteSpace(dicItem["OrderId"]))
                    {
                        list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("单号：{0}", dicItem["OrderId"]), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    }
                    // An empty text line used as a spacer between the header block and the order
                    // details.
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Empty, Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("姓名：{0}", dicItem["Truename"]), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("下单时间：{0}", dicItem["AddTime"]), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("交易类型：{0}", transType == MemberTransTypeEnum.PayOrder ? "会员消费" : "会员充值"), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付状态：{0}", dicItem["PayStatus"]), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    // A Line item with "-" as its content acts as a separator rule; how it is
                    // drawn is up to PrintUtil.
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Line, Content = "-", Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("会员卡号：{0}", dicItem["CardNum"]), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    // Only the shop copy prints this combined member line, and only when a name is
                    // present. The phone number is added in brackets when Tel has text, so name
                    // "A" with Tel "123" prints as A(123). The Tel key must exist even when it is
                    // empty.
                    if (!string.IsNullOrEmpty(dicItem["Truename"]))
                    {
                        string Member = dicItem["Truename"].ToString();
                        if (!string.IsNullOrEmpty(dicItem["Tel"]))
                        {
                            Member += "(" + dicItem["Tel"].ToString() + ")";
                        }
                        list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("会员：{0}", Member), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    }
                    if (transType == MemberTransTypeEnum.PayOrder)
                    {
                        // A payment receipt shows the original amount, the discount description
                        // and the amount paid from balance. A recharge shows the rule text
                        // instead.
                        list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("消费金额：{0}", Convert.ToDecimal(dicItem["Amount"])), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                        list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("优惠方式：{0}", dicItem["DiscInfo"]), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                        list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("余额支付：{0}", Convert.ToDecimal(dicItem["YuEAmount"])), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    }
                    else
                    {
                        list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("充值规则：{0}", dicItem["Rule"]), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    }

                    // Cash and mobile amounts are printed for both transaction types, so the Money
                    // and MobileMoney keys are always required.
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("现金支付：{0}", Convert.ToDecimal(dicItem["Money"])), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("移动支付：{0}", Convert.ToDecimal(dicItem["MobileMoney"])), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Line, Content = "-", Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    if (transType == MemberTransTypeEnum.PayOrder)
                    {
                        // The headline amount uses size 12: DiscAmount for a payment,
                        // RechargeMoney for a recharge.
                        list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("折后金额：{0}", Convert.ToDecimal(dicItem["DiscAmount"])), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    }
                    else
                    {
                       list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("充值金额：{0}", Convert.ToDecimal(dicItem["RechargeMoney"])), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    }
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("余额：{0}", Convert.ToDecimal(dicItem["BalMoney"])), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付时间：{0}", dicItem["PayTime"]), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("打印时间：{0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("备注：{0}", dicItem["Remarks"]), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });

                    // Configurable blank lines at the end of the shop copy only. Unlike in the
                    // points receipt, a PrintNullNum that cannot be parsed throws out of this
                    // method and makes the whole print call fail.
                    if (Instance.MemberConfig.IsPrintNullLine)
                    {
                        var lineNum = Convert.ToInt32(!string.IsNullOrEmpty(Instance.MemberConfig.PrintNullNum) ? Instance.MemberConfig.PrintNullNum : "0");
                        if (lineNum > 0)
                        {
                            for (var i = 0; i < lineNum; i++)
                            {
                                list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format(""), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                            }
                        }
                    }

                    break;

                // The customer copy mirrors the shop copy with three differences: the status label
                // is shorter, there is no combined member and phone line, and it always ends with
                // five dot lines instead of the configurable blank lines.
                case PrintTypeEnum.Customer:
                    title = string.Format("客户联-{0}", transType == MemberTransTypeEnum.PayOrder ? "会员消费" : "会员充值");
                    if (isRePrint)
                        title += "(重打)";
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = title, Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("商户：{0}", GlobalCacheService.Instance.ShopConfig.NickName), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("门店：{0}", GlobalCacheService.Instance.ShopConfig.ShopName), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    if (dicItem.ContainsKey("OrderId") && !string.IsNullOrWhiteSpace(dicItem["OrderId"]))
                    {
                        list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("单号：{0}", dicItem["OrderId"]), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    }
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Empty, Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("姓名：{0}", dicItem["Truename"]), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("下单时间：{0}", dicItem["AddTime"]), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("交易类型：{0}", transType == MemberTransTypeEnum.PayOrder ? "会员消费" : "会员充值"), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("状态：{0}", dicItem["PayStatus"]), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Line, Content = "-", Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("会员卡号：{0}", dicItem["CardNum"]), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    if (transType == MemberTransTypeEnum.PayOrder)
                    {
                        list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("消费金额：{0}", Convert.ToDecimal(dicItem["Amount"])), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                        list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("优惠方式：{0}", dicItem["DiscInfo"]), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                        list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("余额支付：{0}", Convert.ToDecimal(dicItem["YuEAmount"])), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    }
                    else
                    {
                        list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("充值规则：{0}", dicItem["Rule"]), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    }

                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("现金支付：{0}", Convert.ToDecimal(dicItem["Money"])), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("移动支付：{0}", Convert.ToDecimal(dicItem["MobileMoney"])), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Line, Content = "-", Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    if (transType == MemberTransTypeEnum.PayOrder)
                    {
                        list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("折后金额：{0}", Convert.ToDecimal(dicItem["DiscAmount"])), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    }
                    else
                    {
                       list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("充值金额：{0}", Convert.ToDecimal(dicItem["RechargeMoney"])), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    }
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("余额：{0}", Convert.ToDecimal(dicItem["BalMoney"])), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("支付时间：{0}", dicItem["PayTime"]), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("打印时间：{0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("备注：{0}", dicItem["Remarks"]), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });
                    // Always adds five "." lines to the end of the customer copy, whatever the
                    // blank-line settings are.
                    for (int i = 0; i < 5;i++) {
                        list.Add(new ContentProperty { ContentType = ContentTypeEnum.Text, Content = string.Format("."), Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular), Brush = new SolidBrush(Color.Black) });

                    }
                    break;
            }
            return list;
        }
        #endregion

        #region 获取会员消费记录
        /// <summary>
        /// 获取会员消费记录
        /// </summary>
        /// <param name="keyWord">检索词(卡号或会员名称或手机)</param>
        /// <param name="page">分页信息</param>
        /// <returns></returns>
        public ResultModel<MemberRecordInfo> GetMemberExpenseLog(string keyWord, Page page)
        {

            // Keyword search over expense records. On success, page.DataCount receives the total
            // count from the reply, as in GetMemberList.
            ResponseModel response = this._memberRepository.GetMemberExpenseLog(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                 keyWord, page);
            if (response == null)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Fail, Message = "无法获取信息列表，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Fail, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Error, Message = response.Info };
            MemberRecordInfo mem = JsonHelper.Deserialize<MemberRecordInfo>(response.Data);
            if (mem == null)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Error, Message = "无法获取信息列表，请再次获取！" };
            // Runs only after all checks pass, so a failed search leaves the caller's page count
            // as it was.
            page.DataCount = mem.Count;

            return new ResultModel<MemberRecordInfo>
            {
                Result = ResultCode.Success,
                Data = mem
            };
        }


        /// <summary>
        /// 获取会员消费记录(时间段)
        /// </summary>
        /// <param name="starttime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        /// <param name="keyWord">检索词(卡号或会员名称或手机)</param>
        /// <param name="page">分步检索</param>
        /// <returns></returns>
        public ResultModel<MemberRecordInfo> GetMemberExpenseLog(int starttime, int endtime, string keyWord, Page page)
        {
            // Time-range overload. The two int bounds go to the repository before the key pair,
            // and their unit is left to the repository. It updates page.DataCount on success in
            // the same way as the keyword overload.
            ResponseModel response = this._memberRepository.GetMemberExpenseLog(starttime, endtime, GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                 keyWord, page);
            if (response == null)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Fail, Message = "无法获取信息列表，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Fail, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Error, Message = response.Info };
            MemberRecordInfo mem = JsonHelper.Deserialize<MemberRecordInfo>(response.Data);
            if (mem == null)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Error, Message = "无法获取信息列表，请再次获取！" };
            page.DataCount = mem.Count;

            return new ResultModel<MemberRecordInfo>
            {
                Result = ResultCode.Success,
                Data = mem
            };
        }
        #endregion

        #region 获取会员积分记录
        /// <summary>
        /// 获取会员积分记录
        /// </summary>
        /// <param name="keyWord">检索词(卡号或会员名称或手机)</param>
        /// <param name="page">分页信息</param>
        /// <returns></returns>
        public ResultModel<MemberRecordInfo> GetMemberScoreLog(string keyWord, Page page)
        {

            // Keyword search over points records. It follows the same checks and page-count update
            // as GetMemberExpenseLog.
            ResponseModel response = this._memberRepository.GetMemberScoreLog(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                 keyWord, page);
            if (response == null)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Fail, Message = "无法获取信息列表，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Fail, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Error, Message = response.Info };
            MemberRecordInfo mem = JsonHelper.Deserialize<MemberRecordInfo>(response.Data);
            if (mem == null)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Error, Message = "无法获取信息列表，请再次获取！" };
            page.DataCount = mem.Count;

            return new ResultModel<MemberRecordInfo>
            {
                Result = ResultCode.Success,
                Data = mem
            };
        }


        /// <summary>
        /// 获取会员积分记录(时间段)
        /// </summary>
        /// <param name="starttime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        /// <param name="keyWord">检索词(卡号或会员名称或手机)</param>
        /// <param name="page">分步检索</param>
        /// <returns></returns>
        public ResultModel<MemberRecordInfo> GetMemberScoreLog(int starttime, int endtime, string keyWord, Page page)
        {
            // Time-range overload for points records, passing starttime and endtime ahead of the
            // LfKey pair.
            ResponseModel response = this._memberRepository.GetMemberScoreLog(starttime, endtime, GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                 keyWord, page);
            if (response == null)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Fail, Message = "无法获取信息列表，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Fail, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Error, Message = response.Info };
            MemberRecordInfo mem = JsonHelper.Deserialize<MemberRecordInfo>(response.Data);
            if (mem == null)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Error, Message = "无法获取信息列表，请再次获取！" };
            page.DataCount = mem.Count;

            return new ResultModel<MemberRecordInfo>
            {
                Result = ResultCode.Success,
                Data = mem
            };
        }
        #endregion

        #region 获取会员充值记录
        /// <summary>
        /// 获取会员充值记录
        /// </summary>
        /// <param name="keyWord">检索词(卡号或会员名称或手机)</param>
        /// <param name="page">分页信息</param>
        /// <returns></returns>
        public ResultModel<MemberRecordInfo> GetMemberRechargeLog(string keyWord, Page page)
        {

            // Keyword search over recharge records, with the same checks and page-count update as
            // the other record searches.
            ResponseModel response = this._memberRepository.GetMemberRechargeLog(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                 keyWord, page);
            if (response == null)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Fail, Message = "无法获取信息列表，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Fail, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Error, Message = response.Info };
            MemberRecordInfo mem = JsonHelper.Deserialize<MemberRecordInfo>(response.Data);
            if (mem == null)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Error, Message = "无法获取信息列表，请再次获取！" };
            page.DataCount = mem.Count;

            return new ResultModel<MemberRecordInfo>
            {
                Result = ResultCode.Success,
                Data = mem
            };
        }

        /// <summary>
        /// 获取会员充值记录(时间段)
        /// </summary>
        /// <param name="starttime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        /// <param name="keyWord">检索词(卡号或会员名称或手机)</param>
        /// <param name="page">分步检索</param>
        /// <returns></returns>
        public ResultModel<MemberRecordInfo> GetMemberRechargeLog(int starttime, int endtime, string keyWord, Page page)
        {
            // Time-range overload for recharge records. A null reply or a non-Success code gives
            // Fail, and a non-1 status or unreadable data gives Error.
            ResponseModel response = this._memberRepository.GetMemberRechargeLog(starttime, endtime, GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                 keyWord, page);
            if (response == null)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Fail, Message = "无法获取信息列表，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Fail, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Error, Message = response.Info };
            MemberRecordInfo mem = JsonHelper.Deserialize<MemberRecordInfo>(response.Data);
            if (mem == null)
                return new ResultModel<MemberRecordInfo> { Result = ResultCode.Error, Message = "无法获取信息列表，请再次获取！" };
            page.DataCount = mem.Count;

            return new ResultModel<MemberRecordInfo>
            {
                Result = ResultCode.Success,
                Data = mem
            };
        }
        #endregion

        #region 上传会员头像
        /// <summary>
        /// 上传会员头像
        /// </summary>
        /// <param name="fileName">文件名(完整文件名)</param>
        /// <returns></returns>
        public ResultModel<MemberInfo> UploadFile(string fileName)
        {
            // Sends the full file name to the repository. The reply is read as a MemberInfo, and
            // the caller takes the uploaded image's details from that object.
            ResponseModel response = this._memberRepository.UploadFile(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                     fileName);
            if (response == null)
                return new ResultModel<MemberInfo> { Result = ResultCode.Fail, Message = "无法获取信息，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<MemberInfo> { Result = ResultCode.Fail, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<MemberInfo> { Result = ResultCode.Error, Message = response.Info };
            MemberInfo member = JsonHelper.Deserialize<MemberInfo>(response.Data);
            if (member == null)
                return new ResultModel<MemberInfo> { Result = ResultCode.Error, Message = "无法获取信息，请再次获取！" };
            return new ResultModel<MemberInfo>
            {
                Result = ResultCode.Success,
                Data = member
            };
        }
        #endregion

        #region 验证商户门店执行支付列表
        /// <summary>
        /// Uses the Key and SecretKey pair instead of the LfKey pair and returns the repository's
        /// string as it is. No status or null checks are made, so interpreting the reply is left to
        /// the caller.
        /// </summary>
        public string VerifyCommercialPayList(string service, string apikey, string nonce_str, string sign)
        {
            string response = this._memberRepository.VerifyCommercialPayList(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, service, apikey, nonce_str, sign);
          
            return response.ToString();
        }
        #endregion

        #region 获取商户及门店信息
        /// <summary>
        /// Same pass-through shape as VerifyCommercialPayList, with service, apikey, nonce_str and
        /// sign forwarded unchanged.
        /// </summary>
        public string Mer_apikey(string service, string apikey, string nonce_str, string sign)
        {
            string response = this._memberRepository.Mer_apikey(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, service, apikey, nonce_str, sign);
           
            return response.ToString();
        }
        #endregion

        #region 获取药房会员单据打印
        /// <summary>
        /// Pass-through like the two methods above, additionally forwarding data, business_id and
        /// type, and returning the repository's reply string.
        /// </summary>
        public string GetMer_Print(string service, string apikey, string nonce_str, string sign, string data, string business_id, string type)
        {
            string response = this._memberRepository.GetMer_Print(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, service, apikey, nonce_str, sign, data, business_id,type);
          
            return response.ToString();
        }
        #endregion
        #region 初始化
        /// <summary>
        /// Loads both configuration files from the application's startup folder. It must run on the
        /// singleton before anything reads Instance.MemberConfig, and that includes all of the
        /// print methods.
        /// </summary>
        public void Init()
        {
            #region 获取配置项{仿真}
            // The simulation settings are deserialized as a list of SimulationConfig from the path
            // built by joining StartupPath and the simulation fragment.
            SimulateConfigInfo = XmlHelper.XmlDeserializeFromFile<List<Domain.Config.SimulationConfig>>(string.Format("{0}{1}", System.Windows.Forms.Application.StartupPath, _memberSimulateConfigPath));
            #endregion
            #region 获取配置项
            // Goes through the private setter, replacing any MemberConfig object that callers may
            // already hold a reference to.
            MemberConfig = XmlHelper.XmlDeserializeFromFile<Domain.Config.MemberConfig>(string.Format("{0}{1}", System.Windows.Forms.Application.StartupPath, memberConfigPath));
            #endregion
        }

        #region 保存配置
        /// <summary>
        /// 保存配置
        /// </summary>
        public void SaveConfig()
        {
            // Builds the same path that Init reads. The second string.Format call has no
            // arguments, so the path is passed through as it is.
            string path = string.Format("{0}{1}", System.Windows.Forms.Application.StartupPath, memberConfigPath);
            XmlHelper.XmlSerializeToFile(MemberConfig, string.Format(path));

            // The event fires only after the file has been written, so handlers that re-read the
            // file see the new settings. The null check skips the call when no handler is
            // subscribed.
            if (this.configChanged != null)
            {
                this.configChanged(this, new EventArgs());
            }
        }
        #endregion


        #region 保存仿真配置
        /// <summary>
        /// Writes the simulation list back to its own file and raises the same OnConfigChanged
        /// event as SaveConfig(), so handlers cannot tell which of the two files changed.
        /// </summary>
        public void SaveConfig(string remark)
        {

            string path = string.Format("{0}{1}", System.Windows.Forms.Application.StartupPath, _memberSimulateConfigPath);
            XmlHelper.XmlSerializeToFile(SimulateConfigInfo, string.Format(path));

            if (this.configChanged != null)
            {
                this.configChanged(this, new EventArgs());
            }
        }
        #endregion


        #region 清空配置
        /// <summary>
        /// 清空配置
        /// </summary>
        public void ClearConfig()
        {
            // Replaces the settings with a freshly built MemberConfig, whose defaults come from
            // that class, and then saves. The file on disk is overwritten and OnConfigChanged
            // fires.
            MemberConfig = new Domain.Config.MemberConfig();
            SaveConfig();
        }
        #endregion
        #endregion

        #region 推荐码


        #region 获取会员列表信息
        /// <summary>
        /// 获取会员列表信息
        /// </summary>
        /// <returns></returns>
        public ResultModel<List<RefereeInfo>> GetRefereeInfo(string LfKey, string LfSecretKey)
        {
            // The repository receives LfKey, LfSecretKey, Key and then LfKey again, all read from
            // the cached program config.
            ResponseModel response = this._memberRepository.GetRefereeInfo(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey, GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.LfKey);
            // Unlike the other fetch methods, a null Data is rejected together with a null
            // response, before the result code is checked, and gives Fail.
            if (response == null || response.Data == null)
                return new ResultModel<List<RefereeInfo>> { Result = ResultCode.Fail, Message = "无法获取信息，请再次获取！" };
            if (response.Result != RepositoryCode.Success)
                return new ResultModel<List<RefereeInfo>> { Result = ResultCode.Fail, Message = response.Info };
            if (response.Status != 1)
                return new ResultModel<List<RefereeInfo>> { Result = ResultCode.Error, Message = response.Info };
            List<RefereeInfo> memList = new List<RefereeInfo>();

            // Data is cast straight to a Newtonsoft JArray instead of going through JsonHelper.
            // Each element's "id" and "name" values are copied as strings into a RefereeInfo; a
            // payload that is not a JArray, or an element without those keys, throws here.
            JArray staffInfos = (JArray)response.Data;
            staffInfos.ToList().ForEach(x =>
            {
                memList.Add(new RefereeInfo()
                {
                    id = x["id"].ToString(),
                    name= x["name"].ToString(),
                   
                 });
            });

            if (memList == null)
                return new ResultModel<List<RefereeInfo>> { Result = ResultCode.Error, Message = "无法获取信息，请再次获取！" };
            // Success returns one RefereeInfo per array element, in the order the back end sent
            // them.
            return new ResultModel<List<RefereeInfo>>
            {
                Result = ResultCode.Success,
                Data = memList,
            };
        }
        #endregion


        #endregion

        #endregion

    }
}
