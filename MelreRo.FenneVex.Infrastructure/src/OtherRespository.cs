/*
 * Sends behaviour-report, feedback and server-time requests to URLs taken from ServerUrlConfig.
 * Behavior and Feedback each build a parameter dictionary, add a random nonce, compute an MD5
 * signature over the sorted entries plus a key, and only then add that signature as the "sign"
 * entry. Behavior and GetTime hand their request to the injected ICommonResultRepository and get a
 * ResponseModel back. Feedback posts directly through HttpWebRequestHelper and returns the raw
 * response text. The only shared state is the injected repository, set once in the constructor.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using System;
using System.Collections.Generic;

namespace MelreRo.FenneVex.Infrastructure.Repository
{
    public class OtherRespository : IOtherRespository, IRepository
    {
        private ICommonResultRepository _commonResultRepository;

        /// <summary>
        /// Stored as given; Behavior and GetTime depend on it, while Feedback does not use it.
        /// </summary>
        public OtherRespository(ICommonResultRepository commonResultRepository)
        {
            _commonResultRepository = commonResultRepository;
        }

        public ResponseModel Behavior(string mac, string ver, string platform, string service)
        {
            var param = new Dictionary<string, string>();
            param.Add("service", service);
            param.Add("type", "exe");
            // A Guid with its hyphens removed gives a fresh 32-character hex nonce, so two
            // otherwise identical calls still produce different signatures.
            param.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            param.Add("sn", mac);
            param.Add("ver", ver);
            param.Add("platform", platform);
            // Signed with a fixed key literal rather than a caller-supplied key; "sign" is added
            // only after signing, so the signature never covers itself.
            string signstr = GetParameterSignString(param, "YOUR_SIGN_KEY");
            param.Add("sign", signstr);
            return _commonResultRepository.RequestLog(ServerUrlConfig.GetBehaviorUrl, param);
        }

        /// <summary>
        /// 问题反馈
        /// </summary>
        public string Feedback(string key, string secretKey, string type, string suggest, string tel, string cmpany)
        {
            var param = new Dictionary<string, string>();
            param.Add("service", "mer.faq");
            param.Add("apikey", key);
            param.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            param.Add("cont", suggest);
            param.Add("tel", tel);
            param.Add("type", type);
            string signstr = GetParameterSignString(param, secretKey);
            param.Add("sign", signstr);
            // Posted without ResponseModel wrapping, so the caller gets whatever string PostURL
            // returns.
            var result = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetFeedbackUrl, param);
            return result;
        }

        /// <summary>
        /// Joins "key=value" entries in the comparer's order with "&amp;", appends "&amp;signkey="
        /// plus secretKey and returns the lowercase MD5. A null or empty dictionary returns an
        /// empty string. E.g. apikey=K, cont=C, type=1 becomes
        /// "apikey=K&amp;cont=C&amp;type=1&amp;signkey=S" before hashing.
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
                            // Only the common prefix is compared by character code, so when one
                            // entry is a prefix of the other, such as "a=1" and "a=10", they count
                            // as equal.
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
                    if (string.IsNullOrEmpty(stringA))
                        stringA = item;
                    else
                        stringA = stringA + "&" + item;
                }
                // Values are joined as given, with no escaping.
                stringA = stringA + "&signkey=" + secretKey;
                nResult = EncryptUtil.Md5(stringA).ToLower();
            }
            return nResult;
        }

        public ResponseModel GetTime()
        {
            // A GET with an empty parameter dictionary: no nonce and no signature.
            return _commonResultRepository.GetRequest(ServerUrlConfig.GetTimeUrl,new Dictionary<string,string>());
        }
    }
}
