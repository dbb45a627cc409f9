/*
 * Fetches the plug-in list by HTTP GET and turns the reply into a ResponseModel, while downloading
 * a plug-in is not supported.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using System;
using System.Text;

namespace MelreRo.FenneVex.Infrastructure.Repository
{
    public class PlugInRepository : IPlugInRepository, IRepository
    {
        public ResponseModel GetPlugInList()
        {
            string result = HttpWebRequestHelper.Instance.HttpGetRequest(ServerUrlConfig.PlugInServerUrl);
            // A null reply becomes empty; the text is then turned into gb2312 bytes and those
            // bytes are read back as UTF-8.
            result = Encoding.UTF8.GetString(Encoding.GetEncoding("gb2312").GetBytes(result ?? string.Empty));
            if (string.IsNullOrEmpty(result))
            {
                return new ResponseModel()
                {
                    Result = RepositoryCode.Fail,
                    Info = "请求远程服务器失败"
                };
            }
            var resultData = JsonHelper.Deserialize<ResponseModel>(result);
            if (resultData == null)
            {
                return new ResponseModel()
                {
                    Result = RepositoryCode.Fail,
                    Info = "服务器返回结果无法识别"
                };
            }
            // Any Result the server sent is overwritten, so every reply that parses counts as
            // Success.
            resultData.Result = RepositoryCode.Success;
            return resultData;
        }

        public ResponseModel DownPlugIn(string downUrl)
        {
            // Every call throws.
            throw new NotSupportedException();
        }
    }
}
