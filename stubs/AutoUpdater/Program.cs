// Stands in for AutoUpdater.exe, the updater the welcome screen starts (with the update category as
// its argument) when the server reports a newer version: it records the launch and its arguments in
// AutoUpdater.log in the folder it is started in (the program's), and downloads nothing.
using System;
using System.IO;

namespace AutoUpdater
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string log = Path.Combine(Environment.CurrentDirectory, "AutoUpdater.log");
            File.AppendAllText(log, string.Format("{0:yyyy-MM-dd HH:mm:ss} started, arguments: {1}{2}",
                DateTime.Now, string.Join(" ", args), Environment.NewLine));
            return 0;
        }
    }
}
