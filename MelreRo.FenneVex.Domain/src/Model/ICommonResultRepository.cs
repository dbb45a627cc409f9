using System.Collections.Generic;

namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// 通用结果仓储
    /// </summary>
    public interface ICommonResultRepository:IRepository
    {
        /// <summary>
        /// 获取基础参数字典
        /// </summary>
        /// <returns></returns>
        Dictionary<string, string> GetParameters(string key, string secretKey);

        /// <summary>
        /// 获取带分页的请求参数
        /// </summary>
        /// <param name="page"></param>
        /// <param name="dicParameters"></param>
        /// <returns></returns>
        Dictionary<string, string> GetPageDic(Page page, Dictionary<string,string> dicParameters);

        /// <summary>
        /// 获取带分页的请求参数
        /// </summary>
        /// <param name="page"></param>
        /// <param name="dicParameters"></param>
        /// <returns></returns>
        Dictionary<string, string> GetPageDicNew(Page page, Dictionary<string, string> dicParameters);

        /// <summary>
        /// 请求操作
        /// </summary>
        /// <param name="url"></param>
        /// <param name="paramDic"></param>
        /// <returns></returns>
        ResponseModel Request(string url, Dictionary<string, string> paramDic,bool encrypt=true);

        /// <summary>
        /// 请求及处理相应
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        ResponseModel Request(string url);

        /// <summary>
        /// 文件请求及处理相应
        /// </summary>
        /// <param name="url"></param>
        /// <param name="paramDic"></param>
        /// <returns></returns>
        ResponseModel RequestFile(string url,string fileName, Dictionary<string, string> paramDic);

        /// <summary>
        /// 获取请求及处理相应
        /// </summary>
        /// <param name="url"></param>
        /// <param name="paramDic"></param>
        /// <returns></returns>
        ResponseModel GetRequest(string url, Dictionary<string, string> paramDic);

        /// <summary>
        /// 请求文件
        /// </summary>
        /// <param name="url"></param>
        /// <param name="paramDic"></param>
        /// <returns></returns>
        ResponseModel RequestLog(string url, Dictionary<string, string> paramDic);
    }
}
