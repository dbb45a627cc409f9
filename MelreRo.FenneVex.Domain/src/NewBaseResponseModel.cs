using System;

namespace MelreRo.FenneVex.Domain
{
    /// <summary>
    /// 基础响应模型
    /// </summary>
    public class NewBaseResponseModel
    {
        /// <summary>
        /// API版本号
        /// </summary>
        private string version = string.Empty;
        /// <summary>
        /// API版本号
        /// </summary>
        public string Version
        {
            // Every field defaults to an empty string, never null, until it is set.
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        ///  编码方式，gb2312或utf-8
        /// </summary>
        private string charset = string.Empty;
        /// <summary>
        ///  编码方式，gb2312或utf-8
        /// </summary>
        public string Charset
        {
            get { return charset; }
            set { charset = value; }
        }

        /// <summary>
        /// 描述信息
        /// </summary>
        private string message = string.Empty;
        /// <summary>
        /// 描述信息
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        /// <summary>
        /// 该次请求返回结果的状态以及约定，具体详见<link linkend="status_and_message">返回状态码和错误码</link>。
        /// </summary>
        private string status = string.Empty;
        /// <summary>
        /// 该次请求返回结果的状态以及约定，具体详见<link linkend="status_and_message">返回状态码和错误码</link>。
        /// </summary>
        public string Status
        {
            // A string, unlike ResponseModel.Status, which is an int, so it needs a text
            // comparison or a parse.
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// 签名方式，通常是MD5
        /// </summary>
        private string sign_type = string.Empty;
        /// <summary>
        /// 签名方式，通常是MD5
        /// </summary>
        public string Sign_type
        {
            // Names the algorithm that produced Sign. The two values are stored together, and
            // nothing here checks them.
            get { return sign_type; }
            set { sign_type = value; }
        }

        /// <summary>
        /// 签名
        /// </summary>
        private string sign = string.Empty;
        /// <summary>
        /// 签名
        /// </summary>
        public string Sign
        {
            // Stored as received. Nothing in this model checks it.
            get { return sign; }
            set { sign = value; }
        }
    }
}
