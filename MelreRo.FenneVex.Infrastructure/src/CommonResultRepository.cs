/*
 * Wraps calls to a remote server and turns each reply into a ResponseModel whose Result marks
 * success or failure. Callers build a parameter dictionary, for example with GetParameters and
 * then GetPageDic or GetPageDicNew, and pass it to Request or RequestFile. Those methods use
 * GetParamters to take the merchant key and encryption key out of the dictionary, send the
 * remaining fields, and give the reply to RequestSuccessResult for decryption and JSON parsing. An
 * empty reply or a failed check becomes a Fail result through RequestExceptionResult rather than
 * an exception. Request(url), RequestLog and GetRequest send without keys, and GetRequest returns
 * the raw body unparsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Infrastructure.Repository
{
    public class CommonResultRepository : ICommonResultRepository
    {
        #region 私有方法

        /// <summary>
        /// 请求远程服务器异常时的返回结果信息
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        protected ResponseModel RequestExceptionResult(string info = null)
        {

            // A null info falls back to the generic remote-failure message; Data and Status are
            // left unset.
            return new ResponseModel
            {
                Result = RepositoryCode.Fail,
                Info = info ?? "请求远程服务器失败"
            };

        }

        /// <summary>
        /// 请求远程服务器成功时的返回结果
        /// </summary>
        /// <param name="responseStr"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        protected ResponseModel RequestSuccessResult(string responseStr, string key)
        {
            // An empty key skips decryption, so keyless callers such as Request(url) and
            // RequestLog parse the reply as plain JSON.
            string deStr = !string.IsNullOrEmpty(key) ? EncryptUtil.DES_Decrypt(responseStr, key) : responseStr; //对返回结果进行解密

            // A reply that is blank after decryption is reported with the key-configuration
            // message rather than the unreadable-JSON one.
            if (string.IsNullOrWhiteSpace(deStr.Trim()))
            {
                return RequestExceptionResult("key信息配置有问题！");
            }


            ResponseModel resultObject = JsonHelper.Deserialize<ResponseModel>(deStr);    //将json解析为实体对象

            if (resultObject == null)
            {
                return RequestExceptionResult("服务器返回结果无法识别");
            }

            // Success is set after parsing and overwrites any Result value carried in the JSON;
            // the other parsed fields are kept.
            resultObject.Result = RepositoryCode.Success;

            return resultObject;
        }

        #endregion

        #region 构造请求参数
        /// <summary>
        /// 获取对应的参数
        /// 默认是：商户key 和 商户密钥，也有可能是，商户号和机器号
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetParameters(string key, string secretKey)
        {
            // These entry names are the ones GetParamters extracts. The lfkey value becomes the
            // merchant key sent with the request, and the key value becomes the DES key, so
            // neither appears in the encrypted query text.
            return new Dictionary<string, string>()
            {
                { "lfkey",key},
                { "key",secretKey}
            };
        }
        #endregion

        #region 向远程服务器发送请求

        /// <summary>
        /// 请求远程服务器
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public ResponseModel Request(string url, Dictionary<string, string> paramDic, bool encrypt = true)
        {
            Exception ex = new Exception();

            string lfkey = string.Empty;
            string enkey = string.Empty;
            string originalStr = string.Empty;
            string encryptStr = string.Empty;

            // GetParamters removes lfkey and key from paramDic itself, so the join below
            // serialises only the business fields. For example, {lfkey=A, key=B, id=5} gives lfkey
            // A, enkey B and the text id=5.
            var queryDic = GetParamters(out lfkey, out enkey, paramDic);  //获取分两类URL参数

            if (queryDic != null && queryDic.Count > 0)
            {
                // paramDic and queryDic are the same object at this point, already stripped of the
                // two key entries.
                originalStr = string.Join("&", paramDic.Select(k => k.Key + "=" + k.Value));
            }
            if (encrypt)
            {
                encryptStr = EncryptUtil.DES_Encrypt(originalStr, enkey); //获取加密后的信息
            }
            else
            {
                encryptStr = originalStr;
            }

            // This also catches an unencrypted call with no business parameters: originalStr stays
            // empty, so the call fails here with the key message before anything is sent.
            if (string.IsNullOrEmpty(encryptStr))
            {
                return RequestExceptionResult("key(密钥)不正确！");
            }

            if (encrypt)
            {
                // Both keys are required only when encrypting; an unencrypted call may send an
                // empty lfkey.
                if (string.IsNullOrEmpty(lfkey) || string.IsNullOrEmpty(enkey))
                {
                    return RequestExceptionResult("商户Key和加密key必须存在！");
                }
            }         

            string responseResult = HttpWebRequestHelper.Instance.HttpPostRequest(url, lfkey, encryptStr, ex);   //发送请求数据并返回结果

            #region 处理返回结果
            if (string.IsNullOrEmpty(responseResult))
            { 
                return RequestExceptionResult();
            }
            // The enkey used for encryption also decrypts the reply. If an unencrypted call still
            // supplied a key entry, the reply is decrypted with it; with no key entry,
            // RequestSuccessResult skips decryption.
            return RequestSuccessResult(responseResult, enkey);
            #endregion

        }

        /// <summary>
        /// 向远程服务器发送请求
        /// </summary>
        /// <param name="url">URL地址</param>
        /// <returns></returns>
        public ResponseModel Request(string url)
        {
            Exception ex = new Exception();
            // Sends no merchant key and no body, and parses the reply without decryption.
            string resultContent = HttpWebRequestHelper.Instance.HttpPostRequest(url, "", "", ex);//发送请求数据并返回结果

            if (string.IsNullOrEmpty(resultContent))
            {
                return RequestExceptionResult();
            }
            return RequestSuccessResult(resultContent,"");
        }

        /// <summary>
        /// 向远程服务器发送请求文件
        /// </summary>
        /// <param name="url"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public ResponseModel RequestFile(string url, string fileName, Dictionary<string, string> paramDic)
        {
            Exception ex = new Exception();
            string lfkey = string.Empty;
            string enkey = string.Empty;
            var queryDic = GetParamters(out lfkey, out enkey, paramDic);  //获取分两类URL参数

             // Unlike Request, a file upload always requires both keys.
             if (string.IsNullOrEmpty(lfkey)||string.IsNullOrEmpty(enkey))
            {
                return RequestExceptionResult("商户Key和加密key必须存在！");
            }

            // The remaining entries are passed as a dictionary rather than being joined and
            // encrypted, but the reply is still decrypted with enkey.
            string responseResult = HttpWebRequestHelper.Instance.HttpPostRequestFile(url, lfkey, fileName, queryDic, ex);   //发送请求数据并返回结果

            #region 处理返回结果
            if (string.IsNullOrEmpty(responseResult))
            {
                return RequestExceptionResult();
            }
            return RequestSuccessResult(responseResult, enkey);
            #endregion
        }
        /// <summary>
        /// 远程服务器发送日志
        /// </summary>
        /// <param name="url"></param>
        /// <param name="paramDic"></param>
        /// <returns></returns>
        public ResponseModel RequestLog(string url, Dictionary<string, string> paramDic)
        {
            Exception ex = new Exception();

            string queryDic = string.Empty;
            
            
            // Log requests bypass GetParamters, so any lfkey or key entries are sent as ordinary
            // fields in the plain query text.
            if (paramDic != null && paramDic.Count > 0)
            {
                queryDic = string.Join("&", paramDic.Select(k => k.Key + "=" + k.Value));
            }
            
            string responseResult = HttpWebRequestHelper.Instance.HttpPostRequest(url, "", queryDic, ex);   //发送请求数据并返回结果

            #region 处理返回结果
            if (string.IsNullOrEmpty(responseResult))
            {
                return RequestExceptionResult();
            }
            return RequestSuccessResult(responseResult, "");
            #endregion
        }
        /// <summary>
        /// Get请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="paramDic"></param>
        /// <returns></returns>
        public ResponseModel GetRequest(string url, Dictionary<string, string> paramDic)
        {
            if (paramDic != null && paramDic.Count > 0)
            {
                url = string.Join("/", paramDic.Select(k => k.Key + "/" + k.Value));

            }
            string responseResult = HttpWebRequestHelper.Instance.HttpGetRequest(url);   //发送请求数据并返回结果 
            if (string.IsNullOrEmpty(responseResult))
            {
                return RequestExceptionResult();
            }
            // The GET body is returned as-is in Data with Status 1, without the decryption and
            // JSON parsing that the POST paths apply.
            return new ResponseModel
            {
                Data=responseResult,
                Result= RepositoryCode.Success,
                Status=1,
                Info=""
            };
        }
        /// <summary>
        /// Both outputs are empty strings when paramDic is null, empty or missing the entries. The
        /// caller's dictionary is modified, so reusing it for a second request loses both keys.
        /// </summary>
        private Dictionary<string, string> GetParamters(out string lfkey,out string enkey, Dictionary<string, string> paramDic = null)
        {
            Dictionary<string, string> parameter = new Dictionary<string, string>();
            string lfKey = string.Empty;
            string enKey = string.Empty;

            if (paramDic != null && paramDic.Count > 0)
            {          
                if (paramDic.ContainsKey("lfkey"))
                {
                    lfKey = paramDic["lfkey"];
                    paramDic.Remove("lfkey");
                }
                if (paramDic.ContainsKey("key"))
                {
                    enKey = paramDic["key"];
                    paramDic.Remove("key");
                }
                // Returns the caller's own dictionary after the removals, not a new one.
                parameter = paramDic;
            }
            lfkey = lfKey;
            enkey = enKey;
            return parameter;
        }
        /// <summary>
        /// 获取分页参数
        /// </summary>
        /// <param name="page"></param>
        /// <param name="dicParameters"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetPageDic(Page page, Dictionary<string, string> dicParameters)
        {
            // A null dictionary is returned as null. Dictionary.Add throws if currentpage or
            // pagesize is already present, so a dictionary can take the page fields only once. For
            // example, page 2 with size 20 adds currentpage=2 and pagesize=20.
            if (dicParameters != null)
            {
                dicParameters.Add("currentpage", page.CurrentPage.ToString());
                dicParameters.Add("pagesize", page.PageSize.ToString());
            }
            return dicParameters;
        }
        /// <summary>
        /// 获取分页参数
        /// </summary>
        /// <param name="page"></param>
        /// <param name="dicParameters"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetPageDicNew(Page page, Dictionary<string, string> dicParameters)
        {
            if (dicParameters != null)
            {
                // Follows the same rules as GetPageDic but uses the names page_no and page_size.
                dicParameters.Add("page_no", page.CurrentPage.ToString());
                dicParameters.Add("page_size", page.PageSize.ToString());
            }
            return dicParameters;
        }
        #endregion

    }
}
