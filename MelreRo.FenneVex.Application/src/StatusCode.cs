namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 服务端返回状态
    /// </summary>
    public enum StatusCode
    {
        /// <summary>
        /// 请求成功（status = 1）
        /// </summary>
        ClientSuccess = 1
    }
}
