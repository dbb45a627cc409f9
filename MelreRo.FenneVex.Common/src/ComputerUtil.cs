using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Common
{
    /// <summary>
    /// 本机信息：MAC 地址、操作系统、磁盘空间、屏幕大小
    /// </summary>
    public class ComputerUtil
    {
        /// <summary>
        /// 金额监控回调：类型、金额文本、原始数据及其长度
        /// </summary>
        public delegate int DllcallBack(int type, string money, byte[] buf, int nBufLen);

        private static readonly ComputerUtil _instance = new ComputerUtil();

        public static ComputerUtil Instance
        {
            get { return _instance; }
        }

        private string _macAddress;

        /// <summary>
        /// 本机 MAC 地址（首次获取后缓存）
        /// </summary>
        public string MacAddress
        {
            // An empty result is cached too, so a machine with no adapter is not rescanned.
            get { return _macAddress ?? (_macAddress = GetMacAddress()); }
        }

        /// <summary>
        /// 第一块已启用的非回环网卡的 MAC 地址，形如 00:1A:2B:3C:4D:5E；没有时为空串
        /// </summary>
        public string GetMacAddress()
        {
            // Adapters that are up sort first, but a down adapter is still returned when none is
            // up.
            var nic = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length == 6)
                .OrderBy(n => n.OperationalStatus == OperationalStatus.Up ? 0 : 1)
                .FirstOrDefault();
            if (nic == null)
            {
                return string.Empty;
            }
            // Six bytes as uppercase hex joined by colons always give 17 characters.
            return string.Join(":", nic.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// 操作系统名称与版本
        /// </summary>
        public string GetOSystem()
        {
            return Environment.OSVersion.VersionString;
        }

        /// <summary>
        /// 程序所在磁盘的可用空间（MB）
        /// </summary>
        public long GetAppCurrentDiskSizeWithM()
        {
            string dir = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
            // The longest matching root is the most specific mount. First() throws when no ready
            // drive contains the directory.
            var drive = DriveInfo.GetDrives()
                .Where(d => d.IsReady && dir.StartsWith(d.RootDirectory.FullName, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(d => d.RootDirectory.FullName.Length)
                .First();
            // Integer division truncates, for example 1,572,864,000 bytes gives 1500.
            return drive.AvailableFreeSpace / 1024 / 1024;
        }

        /// <summary>
        /// 停止金额监控；本程序未启动监控时无需停止，返回 true
        /// </summary>
        public bool StopMonitor()
        {
            return true;
        }

        /// <summary>
        /// 主屏幕大小（宽、高）
        /// </summary>
        public static Point GetSystemPoint()
        {
            Rectangle bounds = Screen.PrimaryScreen.Bounds;
            return new Point(bounds.Width, bounds.Height);
        }
    }
}
