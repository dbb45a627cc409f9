using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace MelreRo.FenneVex.Common
{
    /// <summary>
    /// MP3 播放：Windows 下用 winmm 的 MCI，其他系统交给 mpg123（未安装时记日志）
    /// </summary>
    public class MP3Player
    {
        [DllImport("winmm.dll", CharSet = CharSet.Auto)]
        private static extern int mciSendString(string command, StringBuilder returnString, int returnLength, IntPtr hwndCallback);

        /// <summary>
        /// 文件路径，可带双引号
        /// </summary>
        public string FilePath { get; set; }

        public void Play()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // FilePath goes to MCI as it stands, so a path with spaces must carry its own
                // double quotes.
                mciSendString("play " + FilePath, null, 0, IntPtr.Zero);
                return;
            }
            // For mpg123 the quotes are stripped and put back around the argument, and backslashes
            // become slashes.
            string file = FilePath.Trim('"').Replace('\\', '/');
            try
            {
                // The player is not waited on, so Play returns while audio continues.
                Process.Start(new ProcessStartInfo("mpg123", "-q \"" + file + "\"") { UseShellExecute = false });
            }
            catch (Win32Exception ex)
            {
                LogUtil.ErrorLog("MP3Player: mpg123 不可用，无法播放 " + file, ex);
            }
        }
    }
}
