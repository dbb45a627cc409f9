/*
 * Looks up members through IScannerRepository, either one member by card number, phone or name, or
 * a paged list. Each reply is turned into a ResultModel. Both methods pass LfKey and LfSecretKey
 * from the cached program config, so that config must be loaded first. Both deserialize the
 * reply's Data JSON only when the repository code is Success and Status is 1. Every other outcome
 * returns Fail, with a fixed message or the repository's Info.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Model;
using System;
using System.Collections.Generic;

namespace MelreRo.FenneVex.Application
{
    public class ScannerService : IScannerService
    {
        private IScannerRepository _scannerRepository;
        public ScannerService(IScannerRepository scannerRepository)
        {
            _scannerRepository = scannerRepository;
        }

        public ResultModel<MemberInfo> Scanner(string cardNum = "", string tel = "", string name = "", int sign = 1)
        {
            // At least one of the three search fields must hold non-whitespace text. When all
            // three are empty or blank, the repository is never called. sign is passed on
            // unchecked.
            if (string.IsNullOrWhiteSpace(cardNum) && string.IsNullOrWhiteSpace(tel) && string.IsNullOrWhiteSpace(name))
                return new ResultModel<MemberInfo>() { Result = Domain.Enum.ResultCode.Fail, Message = "会员卡号,手机号码或者姓名不能都为空！" };

            var repResult = _scannerRepository.Scanner(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey, cardNum, tel, name, sign);
            if (repResult == null)
                return new ResultModel<MemberInfo>() { Result = Domain.Enum.ResultCode.Fail, Message = "无法获取信息，请再次获取！" };
            else
            {
                if (repResult.Result == Domain.Enum.RepositoryCode.Success)
                {
                    if (repResult.Status == 1)
                    {
                        // Data is JSON for a single MemberInfo. A null result from deserialization
                        // returns Fail with the same message as a null reply.
                        var datas = JsonHelper.Deserialize<MemberInfo>(repResult.Data);
                        if (datas == null)
                            return new ResultModel<MemberInfo>() { Result = Domain.Enum.ResultCode.Fail, Message = "无法获取信息，请再次获取！" };
                        return new ResultModel<MemberInfo> { Result = Domain.Enum.ResultCode.Success, Data = datas };
                    }
                    else
                        return new ResultModel<MemberInfo>() { Result = Domain.Enum.ResultCode.Fail, Message = repResult.Info };
                }
                return new ResultModel<MemberInfo>() { Result = Domain.Enum.ResultCode.Fail, Message = repResult.Info };
            }
        }

        /// <summary>
        /// Unlike Scanner, no search field is required: empty strings and a null page go straight
        /// to the repository, and today is passed through as given.
        /// </summary>
        public ResultModel<List<MemberInfo>> ScannerList(string truename = "", string cardNum = "", string tel = "", Page page = null, int today = 0)
        {
            var repResult = _scannerRepository.ScannerList(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey, truename, cardNum, tel, page, today);
            if (repResult == null)
                return new ResultModel<List<MemberInfo>>() { Result = Domain.Enum.ResultCode.Fail, Message = "无法获取信息列表，请再次获取！" };
            else
            {
                if (repResult.Result == Domain.Enum.RepositoryCode.Success)
                {
                    if (repResult.Status == 1)
                    {
                        var datas = JsonHelper.Deserialize<List<MemberInfo>>(repResult.Data);
                        if (datas == null)
                            return new ResultModel<List<MemberInfo>>() { Result = Domain.Enum.ResultCode.Fail, Message = "无法获取信息列表，请再次获取！" };
                        return new ResultModel<List<MemberInfo>> { Result = Domain.Enum.ResultCode.Success, Data = datas };
                    }
                    else
                        return new ResultModel<List<MemberInfo>>() { Result = Domain.Enum.ResultCode.Fail, Message = repResult.Info };
                }
                // Non-Success repository codes end here, with the repository's Info as the
                // message.
                return new ResultModel<List<MemberInfo>>() { Result = Domain.Enum.ResultCode.Fail, Message = repResult.Info };
            }
        }
    }
}
