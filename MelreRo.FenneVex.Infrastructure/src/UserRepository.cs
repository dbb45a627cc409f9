/*
 * Handles staff login, password change, user contact lookup, bill lookup and merchant staff lookup
 * against URLs from ServerUrlConfig. Most methods start from the injected repository's
 * GetParameters, add their fields and send through its Request, getting a ResponseModel back.
 * NewStaffLogin and GetMer_staff instead sign the dictionary with the local MD5 routine and post
 * it through HttpWebRequestHelper, returning the raw response text. In both signed paths the
 * "sign" entry is computed from every other entry and added last.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using System.Collections.Generic;
using System;

namespace MelreRo.FenneVex.Infrastructure.Repository
{
    public class UserRepository : IUserRepository, IRepository
    {
         private ICommonResultRepository _commonResultRepository;

         /// <summary>
         /// Stored as given; every method uses it except NewStaffLogin.
         /// </summary>
         public UserRepository(ICommonResultRepository commonResultRepository)
        {
            this._commonResultRepository = commonResultRepository;
        }

        /// <summary>
        /// 员工登录
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <returns></returns>
         public ResponseModel StaffLogin(string key, string secretKey, string userName, string password)
         {
             var request = _commonResultRepository.GetParameters(key, secretKey);
             request.Add("username", userName);
             request.Add("password", password);
             // Username and password are added as given, with no hashing here.
             return _commonResultRepository.Request(ServerUrlConfig.CheckStaffUrl, request, true);
         }

         /// <summary>
         /// 员工登录(新接口返回json字符串)
         /// </summary>
         /// <param name="key"></param>
         /// <param name="secretKey"></param>
         /// <param name="userName"></param>
         /// <param name="password"></param>
         /// <returns></returns>
         public string NewStaffLogin(string key, string secretKey, string userName, string password,string newpassword)
         {
             var param = new Dictionary<string, string>();
             param.Add("service", "staff.login");
             param.Add("apikey", key);
             // A hyphen-free Guid gives a fresh 32-character nonce on each call.
             param.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
             param.Add("username", userName);
             param.Add("pwd", password);
             // new_pwd is added only when a new password is given, so a plain login and a
             // password-changing login sign different sets of entries.
             if (!string.IsNullOrEmpty(newpassword))
             {
                 param.Add("new_pwd", newpassword);
             }
             // Signing happens before "sign" is added, so the signature covers every other entry
             // but not itself.
             param.Add("sign", GetParameterSignString(param, secretKey));
             // Returns the raw response string; nothing is parsed into a ResponseModel here.
             return HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.NewCheckStaffUrl, param);
         }


         /// <summary>
         /// Builds "key=value" strings, orders them with the comparer, joins them with "&amp;",
         /// appends "&amp;signkey=" and secretKey, and returns the lowercase MD5. A null or empty
         /// dictionary yields an empty string. E.g. username=u, pwd=p, service=staff.login becomes
         /// "pwd=p&amp;service=staff.login&amp;username=u&amp;signkey=S" before hashing.
         /// </summary>
         private string GetParameterSignString(Dictionary<string, string> disParameter, string secretKey)
         {
             string nResult = string.Empty; // 响应参数
             if (disParameter != null && disParameter.Count > 0)
             {
                 #region 排序
                 List<string> sorted = new List<string>();
                 foreach (string k in disParameter.Keys)
                 {
                     sorted.Add(k + "=" + disParameter[k]);
                 }
                 sorted.Sort((x, y) =>
                 {
                     // An empty x sorts after a non-empty y, and two empty entries count as equal.
                     if (string.IsNullOrEmpty(x))
                     {
                         if (string.IsNullOrEmpty(y))
                             return 0;
                         else
                             return 1;
                     }
                     else
                     {
                         if (string.IsNullOrEmpty(y))
                             return 0;
                         else
                         {
                             int retval;
                             int lenx = x.Length;
                             int leny = y.Length;
                             // Only the common prefix is compared by character code, so an entry
                             // that is a prefix of another counts as equal to it. Because "=" has
                             // a lower code than any letter, "key=1" sorts before "keys=1".
                             int len = lenx > leny ? leny : lenx;
                             for (int i = 0; i < len; i++)
                             {
                                 if ((retval = x[i] - y[i]) != 0)
                                     return retval;
                             }
                             return 0;
                         }
                     }
                 });
                 #endregion 排序

                 string stringA = string.Empty;
                 foreach (var item in sorted)
                 {
                     // The first item starts the string, so there is no leading "&".
                     if (string.IsNullOrEmpty(stringA))
                         stringA = item;
                     else
                         stringA = stringA + "&" + item;
                 }
                 stringA = stringA + "&signkey=" + secretKey;
                 nResult = EncryptUtil.Md5(stringA).ToLower();
             }
             return nResult;
         }
        /// <summary>
        /// 员工更改登录密码
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <returns></returns>
         public ResponseModel StaffEdit(string key, string secretKey, string userName, string password,string new_password)
         {
             // Unlike NewStaffLogin, new_password is always added, even when it is null or empty.
             var request = _commonResultRepository.GetParameters(key, secretKey);
             request.Add("username", userName);
             request.Add("password", password);
             request.Add("new_password", new_password);
             return _commonResultRepository.Request(ServerUrlConfig.EditStaffUrl, request, true);
         }

         /// <summary>
         /// 用户联系信息
         /// </summary>
         /// <param name="key"></param>
         /// <param name="secretKey"></param>
         /// <param name="uid"></param>
         /// <returns></returns>
         public ResponseModel GetUserContact(string key, string secretKey, string uid)
         {
             // GetParameters receives empty strings, not the key and secretKey arguments, and
             // Request's third argument is false here.
             var request = _commonResultRepository.GetParameters("", "");
             request.Add("uid", uid);
             return _commonResultRepository.Request(ServerUrlConfig.GetCustomerServiceUrl, request,false);
         }

         /// <summary>
         /// 查询订单
         /// </summary>
         /// <param name="key"></param>
         /// <param name="secretKey"></param>
         /// <param name="uid"></param>
         /// <returns></returns>
         public ResponseModel GetUserBills(string key, string secretKey, string uid)
         {
             var request = _commonResultRepository.GetParameters(key, secretKey);
             request.Add("uid", uid);
             return _commonResultRepository.Request(ServerUrlConfig.GetBillsUrl, request, true);
         }

         /// <summary>
         /// Combines both styles: base parameters come from GetParameters(key, secretKey), the
         /// local signature is computed over all of them, and the result is posted directly and
         /// returned as raw text.
         /// </summary>
         public string GetMer_staff(string key, string secretKey, string service, string apiKey, string mid)
         {
             // Dictionary.Add throws on an existing key, so the base parameters must not already
             // contain service, apikey, mid, nonce_str or sign.
             var request = _commonResultRepository.GetParameters(key, secretKey);
             request.Add("service", service);
             request.Add("apikey", apiKey);
             request.Add("mid", mid);
             request.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
             request.Add("sign", GetParameterSignString(request, secretKey));
            var result = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetMer_staff, request);
            return result;
         }
    }
}
