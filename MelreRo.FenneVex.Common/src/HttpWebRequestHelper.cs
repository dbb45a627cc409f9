using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

namespace MelreRo.FenneVex.Common
{
    /// <summary>
    /// HTTP 请求：表单 POST、GET 与文件上传，经默认代理（WebRequest.DefaultWebProxy）发出；网络错误时返回空串
    /// </summary>
    public class HttpWebRequestHelper
    {
        /// <summary>
        /// One shared instance. The class holds no per-request fields, so concurrent calls do not
        /// share state.
        /// </summary>
        private static readonly HttpWebRequestHelper _instance = new HttpWebRequestHelper();

        public static HttpWebRequestHelper Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 以 UTF-8 URL 编码的表单 POST 字段
        /// </summary>
        public string PostURL(string url, Dictionary<string, string> dic)
        {
            return PostForm(url, dic, Encoding.UTF8);
        }

        /// <summary>
        /// 同 PostURL，但以 GB2312 编码
        /// </summary>
        public string PostURLG32(string url, Dictionary<string, string> dic)
        {
            return PostForm(url, dic, Encoding.GetEncoding("gb2312"));
        }

        /// <summary>
        /// POST 表单 lfkey=..&amp;data=..（UTF-8 URL 编码）
        /// </summary>
        public string HttpPostRequest(string url, string lfkey, string postData, Exception ex)
        {
            // A null lfkey or postData is sent as an empty value.
            return PostForm(url, new Dictionary<string, string> { { "lfkey", lfkey }, { "data", postData } }, Encoding.UTF8);
        }

        /// <summary>
        /// GET with the reply read as UTF-8. Network, IO and malformed-URL failures are logged and
        /// return an empty string, which looks the same as an empty body.
        /// </summary>
        public string HttpGetRequest(string url)
        {
            try
            {
                var request = Create(url, "GET");
                return ReadResponse(request, Encoding.UTF8);
            }
            catch (Exception e) when (e is WebException || e is IOException || e is UriFormatException)
            {
                LogUtil.ErrorLog("HttpGetRequest " + url, e);
                return string.Empty;
            }
        }

        /// <summary>
        /// multipart/form-data 上传：file 文件部分、lfkey 部分及每个字段一部分
        /// </summary>
        public string HttpPostRequestFile(string url, string lfkey, string fileName, Dictionary<string, string> dic, Exception ex)
        {
            try
            {
                // A random boundary makes a clash with field text or file bytes unlikely. Field
                // values are written as they are.
                string boundary = "----" + Guid.NewGuid().ToString("N");
                // lfkey goes in first. A key "lfkey" in dic replaces it, because later entries
                // overwrite by key.
                var fields = new Dictionary<string, string> { { "lfkey", lfkey } };
                // A null dic sends only lfkey and the file.
                foreach (var kv in dic ?? new Dictionary<string, string>())
                {
                    fields[kv.Key] = kv.Value;
                }
                using (var body = new MemoryStream())
                {
                    foreach (var kv in fields)
                    {
                        Write(body, string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}\r\n", boundary, kv.Key, kv.Value));
                    }
                    // The file part comes last. Only its base name is sent, so directories in
                    // fileName do not reach the server.
                    Write(body, string.Format("--{0}\r\nContent-Disposition: form-data; name=\"file\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n", boundary, Path.GetFileName(fileName)));
                    // The whole file is held in memory before sending.
                    byte[] file = File.ReadAllBytes(fileName);
                    body.Write(file, 0, file.Length);
                    // The CRLF ends the file bytes before the closing boundary, which carries the
                    // trailing "--".
                    Write(body, string.Format("\r\n--{0}--\r\n", boundary));
                    return Send(url, "multipart/form-data; boundary=" + boundary, body.ToArray(), Encoding.UTF8);
                }
            }
            catch (Exception e) when (e is WebException || e is IOException || e is UriFormatException || e is UnauthorizedAccessException)
            {
                LogUtil.ErrorLog("HttpPostRequestFile " + url, e);
                return string.Empty;
            }
        }

        private string PostForm(string url, Dictionary<string, string> dic, Encoding encoding)
        {
            // UrlEncode output is pure ASCII, so the ASCII bytes sent below are exact. The charset
            // in the content type tells the server how to decode the %XX escapes. A null dic gives
            // an empty body.
            string form = string.Join("&", (dic ?? new Dictionary<string, string>()).Select(kv => HttpUtility.UrlEncode(kv.Key, encoding) + "=" + HttpUtility.UrlEncode(kv.Value ?? string.Empty, encoding)));
            try
            {
                return Send(url, "application/x-www-form-urlencoded; charset=" + encoding.WebName, Encoding.ASCII.GetBytes(form), encoding);
            }
            catch (Exception e) when (e is WebException || e is IOException || e is UriFormatException)
            {
                LogUtil.ErrorLog("PostForm " + url, e);
                return string.Empty;
            }
        }

        private static string Send(string url, string contentType, byte[] body, Encoding encoding)
        {
            var request = Create(url, "POST");
            request.ContentType = contentType;
            // ContentLength must be set before GetRequestStream. The stream is closed before the
            // response is read, so the body is complete.
            request.ContentLength = body.Length;
            using (var stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            // The reply is decoded with the caller's encoding, whatever charset the server
            // declares.
            return ReadResponse(request, encoding);
        }

        private static HttpWebRequest Create(string url, string method)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            // Every request uses the system default proxy. A null default means a direct
            // connection.
            request.Proxy = WebRequest.DefaultWebProxy;
            return request;
        }

        private static string ReadResponse(HttpWebRequest request, Encoding encoding)
        {
            // GetResponse throws WebException on error status codes, so callers turn those into an
            // empty string too.
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), encoding))
            {
                return reader.ReadToEnd();
            }
        }

        private static void Write(Stream stream, string text)
        {
            // Multipart headers and field text are always UTF-8, whatever encoding is later passed
            // to Send.
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
