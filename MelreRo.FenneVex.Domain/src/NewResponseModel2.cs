using System.Xml.Serialization;

namespace MelreRo.FenneVex.Domain
{
    /// <summary>
    /// 新版响应模型
    /// </summary>
    public class NewResponseModel2
    {
    }
}
