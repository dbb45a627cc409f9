using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace MelreRo.FenneVex.Common
{
    /// <summary>
    /// 进程工具：查找已安装程序、启动程序与浏览器
    /// </summary>
    public class ProcessUtil
    {
        private static readonly ProcessUtil _instance = new ProcessUtil();

        public static ProcessUtil Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Native and 32-bit-on-64-bit uninstall lists. The native list is searched first, and the
        /// first match wins.
        /// </summary>
        private static readonly string[] _uninstallKeys =
        {
            @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall",
            @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall"
        };

        /// <summary>
        /// 在注册表的卸载信息中找名称含 name 的已安装程序，path 为其 name.exe 的完整路径
        /// </summary>
        public bool SetupIn(string name, ref string path)
        {
            // name is matched case-insensitively as part of DisplayName and is also used as the
            // exe file name. Entries without InstallLocation are skipped. path changes only on
            // success.
            foreach (string keyName in _uninstallKeys)
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName))
                {
                    if (key == null)
                    {
                        continue;
                    }
                    foreach (string subName in key.GetSubKeyNames())
                    {
                        using (RegistryKey sub = key.OpenSubKey(subName))
                        {
                            string displayName = sub == null ? null : sub.GetValue("DisplayName") as string;
                            string location = sub == null ? null : sub.GetValue("InstallLocation") as string;
                            if (displayName == null || string.IsNullOrEmpty(location) || displayName.IndexOf(name, StringComparison.OrdinalIgnoreCase) < 0)
                            {
                                continue;
                            }
                            string exe = Path.Combine(location, name + ".exe");
                            if (File.Exists(exe))
                            {
                                path = exe;
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        public void Start(string path)
        {
            Process.Start(path);
        }

        /// <summary>
        /// 以默认浏览器打开 baseUrl + path
        /// </summary>
        public void StartBrower(string path, string baseUrl)
        {
            // UseShellExecute makes the URL open in the default browser instead of being started
            // as a program.
            Process.Start(new ProcessStartInfo(baseUrl + path) { UseShellExecute = true });
        }
    }
}
