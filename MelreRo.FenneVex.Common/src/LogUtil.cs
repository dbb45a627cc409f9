using System;
using System.IO;

namespace MelreRo.FenneVex.Common
{
    /// <summary>
    /// 日志：错误、行为和事件日志，按天写入程序目录下的 Log 文件夹
    /// </summary>
    public static class LogUtil
    {
        private static readonly object _lock = new object();

        public static void ErrorLog(string msg, Exception ex = null)
        {
            Write("Error", msg, ex);
        }

        public static void BehaviorLog(string msg, Exception ex = null)
        {
            Write("Behavior", msg, ex);
        }

        public static void EventLog(string msg, Exception ex = null)
        {
            Write("Event", msg, ex);
        }

        private static void Write(string kind, string msg, Exception ex)
        {
            // An IO failure while writing is dropped rather than passed to the caller.
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                Directory.CreateDirectory(dir);
                // One file per kind per day, named like Error_yyyyMMdd.log, in Log under the base
                // directory.
                string file = Path.Combine(dir, kind + "_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + msg + (ex == null ? "" : Environment.NewLine + ex) + Environment.NewLine;
                // The lock serializes appends from threads of this process only.
                lock (_lock)
                {
                    File.AppendAllText(file, line);
                }
            }
            catch (IOException)
            {
            }
        }
    }
}
