/*
 * Main lets only one instance run per product name, and a named mutex decides whether this process
 * starts the UI. The first instance installs global exception logging, shows the welcome form and
 * then the login form. It runs the main form only when both forms return Yes. A second instance
 * instead finds a process with the same name and restores and foregrounds that process's main
 * window through User32.
 */
namespace MelreRo.FenneVex.App
{
    using MelreRo.FenneVex.App.Controls;
    using MelreRo.FenneVex.Application;
    using MelreRo.FenneVex.Common;
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    internal static class Program
    {
        /// <summary>
        /// P/Invoke into User32, used to activate another process's window.
        /// </summary>
        [DllImport("User32.dll", CharSet=CharSet.Auto)]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// Passed as cmdShow, 1 is the ShowWindow value that activates the window and shows it at
        /// its normal size and position.
        /// </summary>
        private static int SW_SHOWNOMAL = 1;
        [DllImport("User32.dll", CharSet=CharSet.Auto)]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

        [STAThread]
        private static void Main()
        {
            bool flag;
            // flag is true only when this call created the mutex, meaning no other process holds
            // one with the product's name.
            Mutex mutex = new Mutex(true, Application.ProductName, out flag);
            if (flag)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Both handlers are installed before any form exists, so errors in the welcome and
                // login forms are covered too.
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(Program.CurrentDomain_UnhandledException);
                Application.ThreadException += new ThreadExceptionEventHandler(Program.Application_ThreadException);
                WelcomFrm welcomFrm = new WelcomFrm();
                welcomFrm.ShowDialog();
                // The result is read after ShowDialog returns and before Close.
                var result = welcomFrm.DialogResult;
                welcomFrm.Close();
                if (result == DialogResult.Yes)
                {
                    var rl =  DialogResult.No;
                    // When tip_cmd is false, the login result is checked after this block. When it
                    // is true, the main form runs inside this branch and Main returns right away.
                    if (!welcomFrm.tip_cmd)
                    {
                        LoginFrm frm = new LoginFrm();
                        rl = frm.ShowDialog();
                        frm.Close();
                    }
                    else
                    {
                        var loginForm = new LoginFrm();
                        var dia = loginForm.ShowDialog();
                        if (dia == DialogResult.Yes)
                        {
                            Application.Run(new MainFrm());
                        }
                        
                        return;
                    }

                    if (rl == DialogResult.Yes)
                        Application.Run(new MainFrm());

                }
                else
                {
                    // Cancel or None from the welcome form ends quietly, and any other non-Yes
                    // result shows the load-failure message.
                    if (result == DialogResult.Cancel || result == DialogResult.None)
                    {
                        return;
                    }
                    LFMessageBox.Show("执行欢迎界面，程序加载失败!");
                }
                // Reached after the main form's message loop ends, or after the login or
                // load-failure paths.
                mutex.ReleaseMutex();
            }
            else
            {
                // Reached when another process already owns the mutex.
                Process instance = RuningInstance();
                HandleRunningInstance(instance);
            }
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // backStr is the event args' ToString and is used only when e.Exception is null.
            string exceptionMsg = GetExceptionMsg(e.Exception, e.ToString());
            LogUtil.ErrorLog("ThreadException"+exceptionMsg, e.Exception);
            MessageBox.Show(exceptionMsg, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception, and in that case nothing is logged.
            Exception exceptionObject = e.ExceptionObject as Exception;
            if (exceptionObject != null)
            {
                LogUtil.ErrorLog("UnhandledException",exceptionObject);
            }
        }

        /// <summary>
        /// Builds a framed report with the current time, then either type, message and stack trace,
        /// or the fallback text.
        /// </summary>
        private static string GetExceptionMsg(Exception ex, string backStr)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("****************************异常文本****************************");
            builder.AppendLine("【出现时间】：" + DateTime.Now.ToString());
            if (ex != null)
            {
                builder.AppendLine("【异常类型】：" + ex.GetType().Name);
                builder.AppendLine("【异常信息】：" + ex.Message);
                builder.AppendLine("【堆栈调用】：" + ex.StackTrace);
            }
            else
            {
                builder.AppendLine("【未处理异常】：" + backStr);
            }
            builder.AppendLine("***************************************************************");
            return builder.ToString();
        }

        private static void HandleRunningInstance(Process instance)
        {
            // The window is shown first so that a minimized window is restored before it is
            // brought to the front.
            ShowWindowAsync(instance.MainWindowHandle, SW_SHOWNOMAL);
            SetForegroundWindow(instance.MainWindowHandle);
        }

        private static Process RuningInstance()
        {
            Process currentProcess = Process.GetCurrentProcess();
            // Any process with the same process name is a candidate, whatever its path.
            Process[] processes = Process.GetProcessesByName(currentProcess.ProcessName);
            //遍历与当前进程名称相同的进程列表 
            foreach (Process process in processes)
            {
                //如果实例已经存在则忽略当前进程  
                if (process.Id != currentProcess.Id)
                {
                    // The first process with a different Id is returned only when this path
                    // comparison holds, and otherwise the loop moves on.
                    if (Assembly.GetExecutingAssembly().Location.Replace("/", @"\") == currentProcess.MainModule.FileName)
                    {
                        //返回已经存在的进程
                        return process;
                    }
                }
            }
            // With no match, the current process comes back, and its own window handle is what
            // HandleRunningInstance then receives.
            return currentProcess;
        }
    }
}
