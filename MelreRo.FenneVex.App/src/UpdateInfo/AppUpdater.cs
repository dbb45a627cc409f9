/*
 * Checks a server for a newer program version and downloads the update archive. The constructor
 * works out a timestamped temp folder and the update XML's server and local paths from program
 * configuration. CheckForUpdate sends the current version, reads the JSON reply and, when
 * auto-update is on or the update is forced, downloads a zip into the user's Personal folder
 * through DownloadFile. The other members are file and folder helpers, a three-part version
 * comparison, gb2312 XML deserialisation, and a dispose pattern for an owned Component and a
 * native handle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Infrastructure.Repository;

namespace MelreRo.FenneVex.App.UpdateInfo
{
    public class AppUpdater : IDisposable
    {
        /// <summary>
        /// DownloadFile sends this unless the caller passes its own userAgent.
        /// </summary>
        private const string DefaultUserAgent = @"Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
        /// <summary>
        /// This makes Dispose(bool) do its cleanup once only.
        /// </summary>
        private bool _disposed;
        [DllImport("Kernel32")]
        private static extern bool CloseHandle(IntPtr handle);
        /// <summary>
        /// This handle is passed to CloseHandle and zeroed during disposal.
        /// </summary>
        private IntPtr _handle;

        /// <summary>
        ///     远程文件地址
        /// </summary>
        public string ServerFile { get; set; }

        /// <summary>
        ///     本地文件地址
        /// </summary>
        public string LocalFile { get; set; }

        /// <summary>
        ///     更新信息
        /// </summary>
        public string UpdateInfo { get; set; }

        /// <summary>
        ///     主程序名称
        /// </summary>
        public string MainAppName { get; set; }

        /// <summary>
        ///     版本
        /// </summary>
        public string MainVersion { get; set; }

        /// <summary>
        ///     更新完成后，启动的程序入口点
        /// </summary>
        public string EntryPoint { get; set; }

        /// <summary>
        ///     检测更新的配置文件
        /// </summary>
        public string UpdateFile { get; set; }

        /// <summary>
        ///     已下载文件的临时路径
        /// </summary>
        public string TempPath { get; set; }

        public double TotalSize;

        // Instantiate a component object.
        private readonly Component _component = new System.ComponentModel.Component();

        public AppUpdater()
        {
            UpdateFile = "UpdateServer.xml";
            // TempPath is the Temp environment folder plus a fourteen-digit local timestamp
            // subfolder.
            TempPath = string.Format("{0}\\{1}", Environment.GetEnvironmentVariable("Temp"),
                DateTime.Now.ToString("yyyyMMddHHmmss"));

            // A configured port of 0 falls back to 80.
            int port = GlobalCacheService.Instance.ProgramConfig.PlugInServerPort == 0
                ? 80
                : GlobalCacheService.Instance.ProgramConfig.PlugInServerPort;
            string url = GlobalCacheService.Instance.ProgramConfig.PlugInServerUrl;
            // A configured URL is used as is, with no port added; otherwise the default host gets
            // ":" and the port. Example: port 8080 gives "<host>:8080/UpdateServer.xml" as
            // ServerFile.
            string serverUrl = string.IsNullOrEmpty(url) ? ServerUrlConfig.PlugInServerUrl + ":" + port : url;

            ServerFile = string.Format("{0}/{1}", serverUrl, UpdateFile);
            LocalFile = string.Format("{0}\\{1}", TempPath, UpdateFile);
        }

        public void Dispose()
        {
            // 将Disposed状态设置为True
            // 向CLR表明，对象已经进行了处理，无需再在Finalize方法中进行清理
            Dispose(true);
            // Suppress finalization of this disposed instance.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 这个方法是由Dispose方法调用的，不应该直接调用。
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Managed members are touched only on an explicit Dispose; from the finalizer only
                // the native handle is closed.
                if (disposing)// 如果disposing == true，下面的代码会执行
                {
                    //Dispose any other IDisposable applications this class has
                    _component.Dispose();
                }
                // clean windows资源，指针，字段等（unMannager资源）
                CloseHandle(_handle);
                _handle = IntPtr.Zero;
            }
            _disposed = true;
        }

        // 析构函数
        // Finalize方法使base class仍然有一个机会来完成清理任务
        ~AppUpdater()
        {
            // Passing false keeps the finalizer away from _component, which may already be
            // finalised.
            Dispose(false);
        }

        /// <summary>
        ///     反序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        private T DeSerializeToObject<T>(string file = "")
        {
            T obj = default(T);

            try
            {
                // Any failure, including an empty path, which makes XmlDeserializeFromFile throw,
                // gives default(T) to the caller.
                obj = XmlDeserializeFromFile<T>(file, Encoding.GetEncoding("gb2312"));
            }
            catch (Exception ex)
            {
            }

            return obj;
        }

        private T XmlDeserialize<T>(string s, Encoding encoding)
        {
            if (string.IsNullOrEmpty(s))
            {
                throw new ArgumentNullException("s");
            }

            if (encoding == null)
            {
                throw new ArgumentNullException("encoding");
            }

            XmlSerializer ser = new XmlSerializer(typeof(T));
            // The string is turned back into bytes in the same encoding so XmlSerializer reads it
            // through a StreamReader with that encoding.
            using (MemoryStream ms = new MemoryStream(encoding.GetBytes(s)))
            {
                using (StreamReader sr = new StreamReader(ms, encoding))
                {
                    return (T)ser.Deserialize(sr);
                }
            }
        }

        private T XmlDeserializeFromFile<T>(string path, Encoding encoding)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }
            if (encoding == null)
            {
                throw new ArgumentNullException("encoding");
            }

            // The whole file is read into memory before parsing.
            string xml = File.ReadAllText(path, encoding);
            return XmlDeserialize<T>(xml, encoding);
        }

     

        public void CheckForUpdate()
        {
            try
            {
                string version = GlobalCacheService.Instance.Version;
                Dictionary<string, string> parames = new Dictionary<string, string> { { "versionCode", version } };
                CommonResultRepository repository = new CommonResultRepository();
                // The current version is sent under the key "versionCode".
                var response = repository.RequestLog(ServerUrlConfig.UpdateUrl, parames);
                // Only Status 1 counts as success; anything else is logged and ends the check.
                if (response.Status != 1)
                {
                    LogUtil.ErrorLog("appupdater 检查更新返回失败", null);
                    return;
                }

                // An empty Data is taken as already up to date, as the log text says.
                if (response.Data == null || string.IsNullOrEmpty(response.Data.ToString()))
                {
                    LogUtil.ErrorLog("appupdater 检查更新返回是最新版", null);
                    return;
                }

                var updater = JsonHelper.Deserialize<AutoUpdaterInfo>(response.Data);

                if ((updater != null) && !string.IsNullOrEmpty(updater.updatecate))
                {
                    // An updatecate of "2" downloads even when isautoupdate is off or
                    // ProgramConfig is null.
                    if ((GlobalCacheService.Instance.ProgramConfig != null
                        && GlobalCacheService.Instance.ProgramConfig.isautoupdate)
                        || (updater.updatecate == "2"))
                    {
                        string destFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                            @"TALBERO\updatefile\update.zip");
                        // Nothing is downloaded when a zip is already present; a failed download
                        // deletes the partial file. Exceptions anywhere in the check are
                        // swallowed.
                        if (!File.Exists(destFile) && !DownloadFile(updater.downurl, destFile, false))
                            DeleteFile(destFile);
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// This deletes recursively and returns true when the folder was already absent; false only
        /// on an exception.
        /// </summary>
        public bool DeleteDir(string dirPath)
        {
            try
            {
                if (Directory.Exists(dirPath))
                {
                    Directory.Delete(dirPath, true);
                }

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// This returns true when the file is missing or was deleted; false only on an exception.
        /// </summary>
        public bool DeleteFile(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        private bool CompareVersion(string sVersion, string cVersion)
        {
            // The result is true only when sVersion is strictly newer than cVersion; both need a
            // dot and the same number of parts.
            if (string.IsNullOrWhiteSpace(sVersion) || string.IsNullOrWhiteSpace(cVersion) || !sVersion.Contains(".") ||
                !cVersion.Contains("."))
            {
                return false;
            }

            try
            {
                string[] sVersions = sVersion.Split('.');
                string[] cVersions = cVersion.Split('.');
                if (sVersions.Length != cVersions.Length)
                {
                    return false;
                }

                if (Convert.ToInt32(sVersions[0]) < Convert.ToInt32(cVersions[0]))
                {
                    return false;
                }

                // Example: "1.3.0" against "1.2.9" has equal majors and minor 3 > 2, so it falls
                // through to true. For "1.2" against "1.2", indexing part 2 throws, which is
                // caught and gives false.
                if (Convert.ToInt32(sVersions[0]) == Convert.ToInt32(cVersions[0]))
                {
                    if (Convert.ToInt32(sVersions[1]) < Convert.ToInt32(cVersions[1]))
                    {
                        return false;
                    }

                    if (Convert.ToInt32(sVersions[1]) == Convert.ToInt32(cVersions[1]))
                    {
                        if (Convert.ToInt32(sVersions[2]) < Convert.ToInt32(cVersions[2]))
                        {
                            return false;
                        }

                        // Equal versions return false.
                        if (Convert.ToInt32(sVersions[2]) == Convert.ToInt32(cVersions[2]))
                        {
                            return false;
                        }
                    }
                }

                // It is also reached when the major is greater without looking at later parts,
                // e.g. "2.0" against "1.9".
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool CreateDir(string path)
        {
            // The path is treated as a file path: every backslash-separated segment but the last
            // becomes a directory. Example: "C:\a\b\f.zip" creates "C:\", "C:\a\" and "C:\a\b\" as
            // needed.
            string localPath = path.Equals("/") ? path.Replace("/", "\\") : path;
            if (!File.Exists(path) && !localPath.Equals("\\"))
            {
                string[] directorys = localPath.Split('\\');
                string dirPath = string.Empty;
                for (int i = 0; i < directorys.Length - 1; i++)
                {
                    dirPath += directorys[i].Trim() + "\\";
                    if (!Directory.Exists(dirPath))
                    {
                        Directory.CreateDirectory(dirPath);
                    }
                }

                return true;
            }

            // This returns false when the file already exists or the path is "/" or "\".
            return false;
        }

        public double GetFileSize(string path)
        {
            FileInfo fileInfo = new FileInfo(path);
            // The length in bytes, as a double; FileInfo.Length throws when the file does not
            // exist.
            double size = fileInfo.Length;
            return size;
        }

        public string GetFileVersion(string path)
        {
            try
            {
                FileVersionInfo info = FileVersionInfo.GetVersionInfo(path);
                // Only major.minor.build is kept, the three-part form CompareVersion expects; on
                // failure the result is an empty string.
                string version = String.Format("{0}.{1}.{2}", info.FileMajorPart, info.FileMinorPart, info.FileBuildPart);
                return version;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        public bool DownAutoUpdateFile(string sourceUrl = "", string destfile = "")
        {
            var destPath = Path.GetDirectoryName(destfile);
            // The target's folder is created first so FileMode.Create can open the file.
            if (destPath != null && !Directory.Exists(destPath))
                Directory.CreateDirectory(destPath);

            GC.Collect();

            var req = WebRequest.Create(sourceUrl) as HttpWebRequest;
            req.ServicePoint.Expect100Continue = false;
            req.ServicePoint.UseNagleAlgorithm = false;
            req.ServicePoint.ConnectionLimit = 65500;
            req.AllowWriteStreamBuffering = false;
            if (!string.IsNullOrWhiteSpace(GlobalCacheService.Instance.ProxyConfig.ProxyAddress))
            {
                int port = 80;
                // int.TryParse sets port to 0 on an unparsable string, replacing the initial 80.
                int.TryParse(GlobalCacheService.Instance.ProxyConfig.ProxyPort, out port);
                WebProxy webProxy = new WebProxy(GlobalCacheService.Instance.ProxyConfig.ProxyAddress, port);
                webProxy.Credentials = CredentialCache.DefaultCredentials;
                req.Proxy = webProxy;
            }
            else
            {
                req.Proxy = WebRequest.DefaultWebProxy;
            }
            // Five seconds cover the connection and response.
            req.Timeout = 5000;
            req.KeepAlive = false;
            try
            {
                using (WebResponse response = req.GetResponse())
                {
                    // A zero ContentLength writes no file yet still returns true; an unknown
                    // length (-1) is read in full.
                    if (response.ContentLength != 0)
                    {
                        using (Stream webStream = response.GetResponseStream())
                        {
                            using (FileStream fStream = new FileStream(destfile, FileMode.Create))
                            {
                                long total = 0;
                                // The response is copied in 500 KiB chunks until Read returns 0.
                                byte[] buffer = new byte[1024 * 500];
                                if (webStream != null)
                                {
                                    int bytesToRead = webStream.Read(buffer, 0, buffer.Length);
                                    while (bytesToRead > 0)
                                    {
                                        total = bytesToRead + total;
                                        fStream.Write(buffer, 0, bytesToRead);
                                        bytesToRead = webStream.Read(buffer, 0, buffer.Length);
                                    }
                                }
                            }
                            if (webStream != null) webStream.Flush();
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
            finally
            {
                // Aborting releases the connection whether the copy succeeded or threw.
                req.Abort();
                GC.Collect();
            }
        }

        public bool DownloadFile(string sourceUrl = "", string destfile = "", bool continuous = false,
            int? timeout = null, string userAgent = "", CookieCollection cookies = null)
        {
            // An empty URL or target fails before any file is opened or created.
            if (string.IsNullOrEmpty(sourceUrl) || string.IsNullOrEmpty(destfile))
            {
                return false;
            }

            bool flag;
            long startPosition = 0;

            GC.Collect();
            // This raises the connection limit for the whole process, not just this request.
            ServicePointManager.DefaultConnectionLimit = 512;
            System.Threading.Thread.Sleep(100);
            FileStream fStream;

            bool isExist = File.Exists(destfile);
            if (!isExist)
            {
                // CreateDir builds the missing parent folders of destfile.
                CreateDir(destfile);
            }
            if (continuous) //如果是续传
            {
                // When resuming an existing file, the copy continues from its current length, and
                // the Range request below asks the server for the bytes from there.
                fStream = isExist ? File.OpenWrite(destfile) : new FileStream(destfile, FileMode.Create);

                if (isExist) //获取文件现在的长度
                {
                    startPosition = fStream.Length;
                    fStream.Seek(startPosition, SeekOrigin.Current);
                }
            }
            else
            {
                // Without continuous, any existing file is truncated.
                fStream = new FileStream(destfile, FileMode.Create);
                startPosition = 0;
            }           

            HttpWebRequest req = null;
            try
            {
                req = (HttpWebRequest)WebRequest.Create(sourceUrl);
                req.ServicePoint.Expect100Continue = false;
                req.ServicePoint.UseNagleAlgorithm = false;
                req.ServicePoint.ConnectionLimit = 65500;
                req.AllowWriteStreamBuffering = false;
                req.KeepAlive = false;

                if (!string.IsNullOrWhiteSpace(GlobalCacheService.Instance.ProxyConfig.ProxyAddress))
                {
                    int port = 80;
                    int.TryParse(GlobalCacheService.Instance.ProxyConfig.ProxyPort, out port);
                    WebProxy webProxy = new WebProxy(GlobalCacheService.Instance.ProxyConfig.ProxyAddress, port);
                    webProxy.Credentials = CredentialCache.DefaultCredentials;
                    req.Proxy = webProxy;
                }
                else
                {
                    req.Proxy = WebRequest.DefaultWebProxy;
                }

                req.Method = "GET";
                req.UserAgent = DefaultUserAgent;
                if (!string.IsNullOrEmpty(userAgent))
                {
                    req.UserAgent = userAgent;
                }
                // Both timeouts default to 60 seconds unless timeout is given.
                req.Timeout = 60000;
                req.ReadWriteTimeout = 60000;

                if (timeout.HasValue)
                {
                    req.Timeout = timeout.Value;
                    req.ReadWriteTimeout = timeout.Value;
                }

                if (cookies != null)
                {
                    req.CookieContainer = new CookieContainer();
                    req.CookieContainer.Add(cookies);
                }

                if (startPosition > 0)
                {
                    // The offset is cast to int for AddRange.
                    req.AddRange((int) startPosition); //设置Range值
                }

                //向服务器请求，获得服务器的回应数据流
                Stream rStream = req.GetResponse().GetResponseStream();
                byte[] buffer = new byte[1024 * 500];
                long total = 0;

                if (rStream != null)
                {
                    int bytesToRead = rStream.Read(buffer, 0, buffer.Length);
                    while (bytesToRead > 0)
                    {
                        total = bytesToRead + total;
                        fStream.Write(buffer, 0, bytesToRead);
                        bytesToRead = rStream.Read(buffer, 0, buffer.Length);
                    }
                }

                // Closing here and again in finally is harmless, since a second Close does
                // nothing.
                fStream.Close();
                if (rStream != null) rStream.Close();
                flag = true;
            }
            catch (WebException webException)
            {
                flag = false;
            }
            catch (Exception ex)
            {
                flag = false;
            }
            finally
            {
                // This ensures the file handle is released when the request or copy throws.
                fStream.Close();
                if (req != null) req.Abort();
            }
            return flag;
        }
    }
}
