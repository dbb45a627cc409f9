/*
 * Wraps three IOtherRespository calls and turns each reply into a ResultModel<string> for callers.
 * Behavior and GetTime share one ladder of checks. A null reply, a non-Success repository code, an
 * unexpected Status or null Data each give Fail, and only passing every check gives Success with
 * Data turned into a string. Feedback works differently: the repository returns raw JSON, which is
 * deserialized into NewBaseResponseModel and whose Status is compared as a string. Feedback also
 * reads the key pair from GlobalCacheService, so that program config must be loaded before it is
 * called.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    public class OtherService : IOtherService
    {
        /// <summary>
        /// Set once by the constructor; every method calls through it, and the service keeps no
        /// other state.
        /// </summary>
        private IOtherRespository _otherRespository;
        public OtherService(IOtherRespository otherRespository)
        {
            _otherRespository = otherRespository;
        }
        /// <summary>
        /// Success needs all four checks to pass: a non-null reply, RepositoryCode.Success, Status
        /// 10000 and non-null Data. For example, a reply with Status 1 and data returns Fail
        /// carrying repResult.Info.
        /// </summary>
        public ResultModel<string> Behavior(string mac, string ver, string platform, string service)
        {
            var repResult = _otherRespository.Behavior(mac, ver, platform, service);
            if (repResult == null)
                return new ResultModel<string>() { Result = ResultCode.Fail, Message = "无法获取信息，请再次获取！" };
            else
            {
                if (repResult.Result == RepositoryCode.Success)
                {
                    if (repResult.Status == 10000)
                    {
                        var data = repResult.Data;
                        if (data == null)
                            return new ResultModel<string>() { Result = ResultCode.Fail, Message = "无法获取信息，请再次获取！" };
                        return new ResultModel<string> { Result = ResultCode.Success, Data = data.ToString() };
                    }
                    else
                        return new ResultModel<string>() { Result = ResultCode.Fail, Message = repResult.Info };
                }
                // Non-Success repository codes end here, with the repository's Info as the
                // message.
                return new ResultModel<string>() { Result = ResultCode.Fail, Message = repResult.Info };
            }
        }

        public ResultModel<string> Feedback(string type, string suggest, string tel, string cmpany)
        {
            // Key and SecretKey come from the cached program config, not from the caller. The
            // reply is a raw string, so a null or empty reply falls through to the final Fail.
            var repResult = _otherRespository.Feedback(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey,type,suggest,tel,cmpany);
            if (!string.IsNullOrEmpty(repResult))
            {
                var baseReponse = JsonHelper.Deserialize<NewBaseResponseModel>(repResult);
                if (baseReponse == null)
                    return new ResultModel<string>() { Result = ResultCode.Fail, Message = "无法获取信息，请再次获取！" };
                else
                {
                    // Status is a string here and must equal "10000" exactly; a successful result
                    // carries no data.
                    if (baseReponse.Status == "10000")
                    {
                        return new ResultModel<string> { Result = ResultCode.Success, Data = null };
                    }
                    else
                        return new ResultModel<string>() { Result = ResultCode.Fail, Message = baseReponse.Message };
                }
            }
            return new ResultModel<string>() { Result = ResultCode.Fail, Message = "服务端返回内容为空！" };
        }

        public ResultModel<string> GetTime()
        {
            var repResult = _otherRespository.GetTime();
            if (repResult == null)
                return new ResultModel<string>() { Result = ResultCode.Fail, Message = "无法获取信息，请再次获取！" };
            else
            {
                if (repResult.Result == RepositoryCode.Success)
                {
                    // Unlike Behavior, this call counts Status 1 as success, not 10000.
                    if (repResult.Status == 1)
                    {
                        var data = repResult.Data;
                        if (data == null)
                            return new ResultModel<string>() { Result = ResultCode.Fail, Message = "无法获取信息，请再次获取！" };
                        return new ResultModel<string> { Result = ResultCode.Success, Data = data.ToString() };
                    }
                    else
                        return new ResultModel<string>() { Result = ResultCode.Fail, Message = repResult.Info };
                }
                return new ResultModel<string>() { Result = ResultCode.Fail, Message = repResult.Info };
            }
        }
    }
}
