/*
 * Carries the result of a QR code load from WSDService to OnDataLoadCompeleted subscribers:
 * Status, an error message in Info and, on success, the QR code URL in Data.
 */
using System;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 二维码相关的事件参数
    /// </summary>
    public class WSDServiceEventArgs : EventArgs
    {
        /// <summary>
        /// Status starts at 0, the failure value, and Info and Data start as empty strings rather
        /// than null.
        /// </summary>
        private int status;
        private string info = string.Empty;
        private string data = string.Empty;

        /// <summary>
        /// 操作状态 0表示失败，1表示成功
        /// </summary>
        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string Info
        {
            get { return info; }
            set { info = value; }
        }

        public string Data
        {
            get { return data; }
            set { data = value; }
        }
    }
}
