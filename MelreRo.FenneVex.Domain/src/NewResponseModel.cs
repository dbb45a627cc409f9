using System;

namespace MelreRo.FenneVex.Domain
{
    /// <summary>
    /// 新版响应模型
    /// </summary>
    public class NewResponseModel
    {
        /// <summary>
        /// 总条数
        /// </summary>
        private string total_items=string.Empty;
        /// <summary>
        /// 总条数
        /// </summary>
        public string Total_items
        {
            // Paging values are strings, so they must be parsed before arithmetic. For example,
            // total items "45" with page size "20" gives 3 pages.
            get { return total_items; }
            set { total_items = value; }
        }

        /// <summary>
        /// 每页条数
        /// </summary>
        private string page_size=string.Empty;
        /// <summary>
        /// 每页条数
        /// </summary>
        public string Page_size
        {
            // Empty until set, so parsing an unset value fails.
            get { return page_size; }
            set { page_size = value; }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        private string total_no=string.Empty;
        /// <summary>
        /// 总页数
        /// </summary>
        public string Total_no
        {
            // Stored as given. It is not derived from Total_items and Page_size.
            get { return total_no; }
            set { total_no = value; }
        }

        /// <summary>
        /// 当前页
        /// </summary>
        private string current_no=string.Empty;
        /// <summary>
        /// 当前页
        /// </summary>
        public string Current_no
        {
            // Its numbering base is not shown here. Callers must match the server's convention.
            get { return current_no; }
            set { current_no = value; }
        }

        /// <summary>
        /// 记录集
        /// </summary>
        public object lists { get; set; }

        /// <summary>
        /// 支付宝网页支付资金统计信息
        /// </summary>
        public object alipay { get; set; }

        /// <summary>
        /// 微信支付资金统计信息
        /// </summary>
        public object wxpay { get; set; }

        /// <summary>
        /// 百度钱包支付资金统计信息
        /// </summary>
        public object bdpay { get; set; }

        /// <summary>
        /// 现金支付订单列表
        /// </summary>
        public object cashpay { get; set; }

        /// <summary>
        /// 翼支付支付资金统计信息
        /// </summary>
        public object best { get; set; }

        /// <summary>
        /// 未支付资金统计信息
        /// </summary>
        public object unpay { get; set; }

        /// <summary>
        /// API版本号
        /// </summary>
        private string version = string.Empty;
        /// <summary>
        /// API版本号
        /// </summary>
        public string Version
        {
            // The same envelope fields as NewBaseResponseModel, repeated here, not inherited.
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
            // String status, as in NewBaseResponseModel.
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
            get { return sign_type; }
            set { sign_type = value; }
        }

        /// <summary>
        /// 签名
        /// </summary>
        private string sign = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Sign
        {
            // Stored as received, not checked here.
            get { return sign; }
            set { sign = value; }
        }

        /// <summary>
        /// 到数谷支付资金统计信息
        /// </summary>
        public object dgpay { get; set; }
    }
}
