/*
 * Sends an image file to the Baidu OCR service and pulls a single number out of the recognized
 * text. A shared instance holds the keys. GetPicStr builds a client on each call, picks the
 * general or accurate recognizer, and turns the words_result array into text. It then merges
 * separators and reads the first numeric match, joined with the next match. Any exception is
 * logged and the method returns an empty string.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Baidu.Aip.Ocr;
using System.Web;
using System.Drawing.Imaging;

namespace MelreRo.FenneVex.Common
{
    public class BaiduOCRUtil
    {
        #region 添加单例模式
        private static object locker = new object();
        private static BaiduOCRUtil instance = null;
        public static BaiduOCRUtil Instance
        {
            get
            {
                // Double-checked lock: only the first caller to reach the inner check creates the
                // instance, even when threads race. The setter replaces it without taking the
                // lock.
                if (instance == null)
                {
                    lock (locker)
                    {
                        if (instance == null)
                        {
                            instance = new BaiduOCRUtil();
                        }
                    }
                }
                return instance;
            }
            set { instance = value; }
        }
        #endregion

        public string APP_ID { get; set; }
        public string API_KEY { get; set; }
        public string SECRET_KEY { get; set; }

        /// <summary>
        /// 同一张图多次点击 容易封掉账号
        /// </summary>
        /// <param name="sign">1 表示一般 2 表示精细</param>
        /// <returns></returns>
        public string GetPicStr(string screenCpturePicPath, int sign)
        {
            try
            {
                if (string.IsNullOrEmpty(screenCpturePicPath))
                {
                    return "";
                }
                // Empty keys are overwritten with placeholder text on the instance itself, so
                // later calls keep those values until they are set again.
                if (string.IsNullOrEmpty(API_KEY))
                {
                    API_KEY = "YOUR_API_KEY";
                }
                if (string.IsNullOrEmpty(SECRET_KEY))
                {
                    SECRET_KEY = "YOUR_SECRET_KEY";
                }

                var client = new Baidu.Aip.Ocr.Ocr(API_KEY, SECRET_KEY);  //用于初始化百度OCR对象
                client.Timeout = 60000;  // 修改超时时间

                // 读取图片文件
                byte[] imagedata = File.ReadAllBytes(screenCpturePicPath);
                string strs = string.Empty;

                var options = new Dictionary<string, object>
                {
                    {"language_type", "CHN_ENG"}, {"detect_language", "true"}
                };

                // sign 2 uses the accurate recognizer; 1 and every other value use the general
                // one.
                switch (sign)
                {
                    case 1:
                        JObject res = client.GeneralBasic(imagedata, options);
                        // When words_result is missing the cast yields null, strs stays empty, and
                        // the method returns "".
                        JArray array = (JArray)res["words_result"];
                        if (array != null)
                        {
                            // strs becomes the JSON text of the whole array, including its
                            // brackets, keys and quotes, not just the recognized words.
                            strs = array.ToString();
                        }
                        break;
                    case 2:
                        JObject res2 = client.AccurateBasic(imagedata, options);
                        JArray array2 = (JArray)res2["words_result"];
                        if (array2 != null)
                        {
                            strs = array2.ToString();
                        }
                        break;
                    default:
                        JObject res1 = client.GeneralBasic(imagedata, options);
                        JArray array1 = (JArray)res1["words_result"];
                        if (array1 != null)
                        {
                            strs = array1.ToString();
                        }
                        break;

                }

                if (string.IsNullOrEmpty(strs))
                {
                    return "";
                }
                // With more than one separator, the pieces are joined and only the last one keeps
                // a dot. For example, "1,234.56" becomes "1.234.56", splits into "1", "234" and
                // "56", and is rebuilt as "1234.56".
                string[] tstrarr = strs.Replace(",", ".").Split('.');
                if (tstrarr.Length > 2)
                {
                    string tstr = string.Empty;
                    for (int i = 0; i < tstrarr.Length; i++)
                    {
                        if (i == tstrarr.Length - 1)
                        {
                            tstr += "." + tstrarr[i];
                        }
                        else
                        {
                            tstr += tstrarr[i];
                        }
                    }
                    strs = tstr;
                }

                // Matches a run of digits with an optional decimal part. Only the first match and
                // the one after it are used.
                string res2str = @"(\d+(\.\d+)?)";
                Regex re = new Regex(res2str);
                Match ma = re.Match(strs);
                // A failed match has an empty Value and length 0, so the method returns "". A
                // single-character match is returned as it is.
                if (ma.Length > 1)
                {
                    if (!string.IsNullOrEmpty(ma.NextMatch().Value) && ma.NextMatch().Value.Length < 3)
                    {
                        // A short second match is read as a decimal part. For example, "12"
                        // followed by "5" gives "12.5".
                        return ma.Value + "." + ma.NextMatch().Value;
                    }
                    // An empty second match, or one of three or more characters, is appended
                    // without a dot. For example, "12" followed by "345" gives "12345".
                    return ma.Value + ma.NextMatch().Value;
                }
                return ma.Value;


            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog(ex.Message, ex);
                return "";
            }

        }

        public string GetPicStr(string screenCpturePicPath)
        {
            // Uses the general recognizer.
            return this.GetPicStr(screenCpturePicPath, 1);
        }

    }
}
