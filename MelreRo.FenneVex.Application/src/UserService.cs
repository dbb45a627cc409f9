/*
 * Handles staff login, password change and account lookups by checking input, calling the user
 * repository with key pairs from the cached program config, and turning each reply into a
 * ResultModel. Two reply shapes are handled: a ResponseModel read through its Result, Status and
 * Data, and a raw JSON string whose status equals 10000 on success. Each successful login or
 * password change stores the user in GlobalCacheService.Instance.Session. StaffEdit takes its user
 * name from that session, so a login has to run before it.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using Newtonsoft.Json.Linq;
using System;

namespace MelreRo.FenneVex.Application
{
    public class UserService : IUserService, IService
    {
        /// <summary>
        /// Set once by the constructor; every method sends its remote call through it.
        /// </summary>
        private IUserRepository _userRepository;
        public UserService(IUserRepository userRepository)
        {
            _userRepository = userRepository;  
        }

        /// <summary>
        /// Sends the MD5 of the password. The ResultCode is Fail for empty input or Status other
        /// than 1, Error for a repository failure or unreadable Data, and Success otherwise.
        /// </summary>
        public ResultModel<UserEntity> StaffLogin(string userName, string password)
        {
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password))
            {
                return new ResultModel<UserEntity>()
                {
                    Result = ResultCode.Fail,
                    Message = "用户名，密码不能为空!"
                };
            }
            ResponseModel staffLogin = _userRepository.StaffLogin(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, userName, EncryptUtil.Md5(password));
            // Result is checked before Status, so a failed call never reaches deserialization.
            if (staffLogin.Result == RepositoryCode.Fail)//报错通知
            {
                return new ResultModel<UserEntity>()
                {
                    Result = ResultCode.Error,
                    Message = staffLogin.Info
                };
            }
            if (staffLogin.Status == 1)
            {
                UserEntity user = JsonHelper.Deserialize<UserEntity>(staffLogin.Data);
                if (user == null)
                {
                    return new ResultModel<UserEntity>()
                    {
                        Result = ResultCode.Error,
                        Message = "无法读取店员信息，请重新操作!"
                    };
                }
                // Copies Rule into rule_id only when rule_id is missing. For example, Rule
                // "cashier" with a null rule_id leaves both set to "cashier", while an existing
                // rule_id is kept.
                if (user.rule_id==null && user.Rule!=null)
                {
                    user.rule_id = user.Rule;
                }
                // Keeps the name and password as typed, not as hashed, next to the server data.
                user.LoginName = userName;
                user.LoginPwd = password;
                // Replaces any earlier session user; StaffEdit and later calls read this object.
                GlobalCacheService.Instance.Session = user;
                return new ResultModel<UserEntity>()
                {
                    Result = ResultCode.Success,
                    Data = user
                };
            }
            return new ResultModel<UserEntity>()
            {
                Result =  ResultCode.Fail,
                Message = staffLogin.Info
            };
        }

        /// <summary>
        /// Unlike StaffLogin, sends the password without MD5 and parses a raw JSON string field by
        /// field. Every reply whose status is not "10000" becomes Error with the server's message.
        /// </summary>
        public ResultModel<UserEntity> StaffLogin3(string userName, string password)
        {
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password))
            {
                return new ResultModel<UserEntity>()
                {
                    Result = ResultCode.Fail,
                    Message = "用户名，密码不能为空！"
                };
            }
            // The last argument passes an empty new password, so this call only logs in.
            string req_Data = _userRepository.NewStaffLogin(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, userName, password, "");
            if(string.IsNullOrEmpty(req_Data))
            {
                return new ResultModel<UserEntity>()
                {
                    Result = ResultCode.Error,
                    Message = "服务器返回数据有误！"
                };
            }
            dynamic staffLogin = JsonHelper.Deserialize<dynamic>(req_Data);
            if (staffLogin == null)
            {
                return new ResultModel<UserEntity>()
                {
                    Result = ResultCode.Error,
                    Message = "服务器返回数据转换失败！"
                };
            }

            if (staffLogin.status == "10000")
            {
                // Each numeric field goes through ToString and int.Parse. A missing or non-numeric
                // field throws here, and nothing in this method catches it.
                UserEntity user = new UserEntity() {
                    Id = int.Parse(staffLogin.mid.ToString()),//店员id
                    Is_Cash = int.Parse(staffLogin.is_cash.ToString()),//允许结账
                    Is_Cross_Device = int.Parse(staffLogin.is_cross_device.ToString()),//允许交叉登录
                    Job = int.Parse(staffLogin.job.ToString()),//职位
                    Rule = staffLogin.rule_name.ToString(),//角色
                    SId = int.Parse(staffLogin.sid.ToString()),
                    TrueName = staffLogin.truename.ToString(),//真实姓名
                    UId = int.Parse(staffLogin.uid.ToString()),//用户id
                    UserName = staffLogin.username.ToString(),//登录名
                    rule_id = staffLogin.rule_id.ToString()
                };
                user.LoginName = userName;
                user.LoginPwd = password;
                GlobalCacheService.Instance.Session = user;
                return new ResultModel<UserEntity>()
                {
                    Result = ResultCode.Success,
                    Data = user
                };
            }
            return new ResultModel<UserEntity>()
            {
                Result = ResultCode.Error,
                Message = staffLogin.message
            };
        }

        /// <summary>
        /// Returns the repository's raw JSON unparsed and sends an empty new password in every
        /// case. It returns string.Empty when either the name or the password is empty, and nothing
        /// is called then.
        /// </summary>
        public string NewStaffLogin(string userName, string password, string newpassword)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password))
            {
                result = _userRepository.NewStaffLogin(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey,userName,password,"");
            }
            return result;
        }

        /// <summary>
        /// Reads the user name from the session that a prior login set. A null Session throws
        /// before any check runs. Only the name and the old password are checked for emptiness.
        /// </summary>
        public ResultModel<UserEntity> StaffEdit(string password, string new_password)
        {
            string userName = GlobalCacheService.Instance.Session.UserName;//用户名默认取登录时选择的用户名
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password))
            {
                return new ResultModel<UserEntity>()
                {
                    Result = ResultCode.Fail,
                    Message = "用户名，密码不能为空!"
                };
            }
            // Both passwords go out as MD5 hashes, matching how StaffLogin sends its password.
            ResponseModel staffLogin = _userRepository.StaffEdit(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, userName, EncryptUtil.Md5(password), EncryptUtil.Md5(new_password));
            if (staffLogin.Result == RepositoryCode.Fail)//报错通知
            {
                return new ResultModel<UserEntity>()
                {
                    Result = ResultCode.Error,
                    Message = staffLogin.Info
                };
            }
            if (staffLogin.Status == 1)
            {
                UserEntity user = JsonHelper.Deserialize<UserEntity>(staffLogin.Data);
                if (user == null)
                {
                    return new ResultModel<UserEntity>()
                    {
                        Result = ResultCode.Error,
                        Message = "无法读取店员信息，请重新操作!"
                    };
                }
                user.LoginName = userName;
                // Stores the new plain password, so later reads of LoginPwd match the changed
                // account.
                user.LoginPwd = new_password;
                GlobalCacheService.Instance.Session = user;
                return new ResultModel<UserEntity>()
                {
                    Result = ResultCode.Success,
                    Data = user
                };
            }
            return new ResultModel<UserEntity>()
            {
                Result = ResultCode.Fail,
                Message = staffLogin.Info
            };
        }

        /// <summary>
        /// Uses the LfKey and LfSecretKey pair rather than Key and SecretKey.
        /// </summary>
        public ResultModel<string[]> GetUserContact(string uid)
        {
            ResultModel<string[]> result = new ResultModel<string[]>();
            ResponseModel res = _userRepository.GetUserContact(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey, uid);
            if (res.Result == RepositoryCode.Fail)//报错通知
            {
                return new ResultModel<string[]>()
                {
                    Result = ResultCode.Error,
                    Message = res.Info
                };
            }
            // When Status is not 1, the method returns the result with its Result and Data still
            // unset.
            if (res.Status == 1)
            {
                result.Result = ResultCode.Success;
                // Reads Data as a JSON container through dynamic. The array holds service_qq at
                // index 0 and service_phone at index 1.
                result.Data = new string[] { ((dynamic)(JContainer)res.Data).service_qq, ((dynamic)(JContainer)res.Data).service_phone };
            } 
            return result;
        }


        /// <summary>
        /// Uses the LfKey pair, like GetUserContact, and likewise leaves the result unset when
        /// Status is not 1.
        /// </summary>
        public ResultModel<bool> GetUserBills(string uid)
        {
            ResultModel<bool> result = new ResultModel<bool>();
            ResponseModel res = _userRepository.GetUserBills(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey, uid);
            if (res.Result == RepositoryCode.Fail)//报错通知
            {
                return new ResultModel<bool>()
                {
                    Result = ResultCode.Error,
                    Message = res.Info
                };
            }
            if (res.Status == 1)
            {
                // Compares by text: Data "1" gives true, while "0" or any other value gives false.
                // Both cases count as Success.
                if (res.Data.ToString() == "1")
                {
                    result.Result = ResultCode.Success;
                    result.Data = true;
                }
                else
                {
                    result.Result = ResultCode.Success;
                    result.Data = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Passes service, apiKey and mid through to the repository and returns the reply's lists
        /// node as untyped data.
        /// </summary>
        public ResultModel<object> GetMer_staff(string service, string apiKey,string mid)
        {
            ResultModel<object> result = new ResultModel<object>();
            dynamic res = _userRepository.GetMer_staff(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, service, apiKey, mid);
            // Parses the repository's JSON text into a dynamic object, so that status, message and
            // lists are read by name below.
            res = JsonHelper.Deserialize(res);
            // Parses status as a number, so both "10000" and 10000 pass. A missing or non-numeric
            // status throws instead of returning Error.
            if (int.Parse(res.status.ToString()) != 10000)
            {
                ResultModel<object> resultModel = new ResultModel<object>();
                resultModel.Result = ResultCode.Error;
                resultModel.Message = res.message;
                return resultModel;
            }
            result.Result = ResultCode.Success;
            result.Data = res.lists;
            return result;
        }



    }
}
