using System;

namespace MelreRo.FenneVex.Common
{
    /// <summary>
    /// Unix 时间（秒）与本地时间互转
    /// </summary>
    public static class UnixTimeUtil
    {
        private static readonly DateTime _epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// 本地时间转 Unix 秒
        /// </summary>
        public static int GetUnixTime(DateTime time)
        {
            return (int)(time.ToUniversalTime() - _epoch).TotalSeconds;
        }

        /// <summary>
        /// Unix 秒转本地时间文本 yyyy-MM-dd HH:mm:ss
        /// </summary>
        public static string UnixTimeToDateTime(int unixTime)
        {
            return _epoch.AddSeconds(unixTime).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
