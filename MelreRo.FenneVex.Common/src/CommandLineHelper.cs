using System.Diagnostics;

namespace MelreRo.FenneVex.Common
{
    /// <summary>
    /// 命令行启动程序
    /// </summary>
    public static class CommandLineHelper
    {
        public static void ShellExecute(string fileName, string arguments)
        {
            // Shell execute lets fileName be a document or URL opened by its associated program.
            // The call returns without waiting for the process.
            Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = true });
        }
    }
}
