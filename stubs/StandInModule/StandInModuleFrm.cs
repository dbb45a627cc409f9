// Shared by the stand-ins for the maker's business modules (PlugIn.<Name>.dll, outside code that is
// not in this repository; see StandInModule.targets): one plain screen a module, a row of boxes and
// buttons a job, the results shown in a list. A module's form derives from it, adds its rows and
// calls the program's own services; the program reaches the form through the handle registered
// under the name it looks for.
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.PluginApi;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Plugin
{
    /// <summary>
    /// 业务插件入口：主窗体在模块的命名空间里找到实现 IPlugIn 的入口（它的子类），创建它并取它的窗体 TForm
    /// </summary>
    public abstract class StandInPlugIn<TForm> : IPlugIn where TForm : BaseForm
    {
        public IAppContext AppContext { get; set; }

        public BaseForm CreatePlugInForm()
        {
            return (TForm)Activator.CreateInstance(typeof(TForm), AppContext);
        }
    }

    /// <summary>
    /// 业务插件界面：每项业务一行（说明、输入框、按钮），结果列在下方
    /// </summary>
    public class StandInModuleFrm : BaseForm
    {
        protected readonly IAppContext _appContext;
        private readonly string _registeredName;
        private readonly FlowLayoutPanel plJobs = new FlowLayoutPanel { Dock = DockStyle.Top, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true };
        protected readonly ListBox lstResult = new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true };

        public StandInModuleFrm(IAppContext appContext, string registeredName)
        {
            _appContext = appContext;
            _registeredName = registeredName;
            FormBorderStyle = FormBorderStyle.None;
            Dock = DockStyle.Fill;
            BackColor = Color.FromArgb(248, 248, 248);
            Controls.Add(lstResult);
            Controls.Add(plJobs);
        }

        /// <summary>
        /// 主程序按登记的名字找这个窗体
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            GlobalCacheService.Instance.WindFrmIntPtrs[_registeredName] = Handle;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (!RecreatingHandle)
                GlobalCacheService.Instance.WindFrmIntPtrs.Remove(_registeredName);
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// 主窗体每次切到模块时调用（MainFrm 经 dynamic）：焦点放到第一个输入框
        /// </summary>
        public void txtFocus()
        {
            plJobs.SelectNextControl(plJobs, true, true, true, true);
        }

        /// <summary>
        /// 一项业务一行：说明文字，再是它的输入框和按钮
        /// </summary>
        protected void AddJob(string title, params Control[] controls)
        {
            var row = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(10, 2, 0, 2) };
            row.Controls.Add(new Label { Text = title, AutoSize = true, Margin = new Padding(0, 7, 6, 0) });
            row.Controls.AddRange(controls);
            plJobs.Controls.Add(row);
        }

        protected static TextBox Box(int width = 100, string text = "")
        {
            return new TextBox { Width = width, Text = text };
        }

        protected static ComboBox Choice(int width = 120)
        {
            return new ComboBox { Width = width, DropDownStyle = ComboBoxStyle.DropDownList };
        }

        protected static Label Caption(string text)
        {
            return new Label { Text = text, AutoSize = true, Margin = new Padding(6, 7, 0, 0) };
        }

        /// <summary>
        /// 按钮：点击时做这项业务，出错记日志并列出
        /// </summary>
        protected Button Act(string text, Action action)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += (sender, e) =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    LogUtil.ErrorLog(text + "异常", ex);
                    Show(text + "：" + ex.Message);
                }
            };
            return button;
        }

        /// <summary>
        /// 列出一行结果（最新的在最上面）
        /// </summary>
        protected void Show(string line)
        {
            lstResult.Items.Insert(0, DateTime.Now.ToString("HH:mm:ss ") + line);
        }

        /// <summary>
        /// 列出服务的结果：成功时是数据（空的字段不列），没有数据或失败时是提示，成功而既没有数据也没有提示时是“成功”
        /// </summary>
        protected bool Show<T>(string job, ResultModel<T> result)
        {
            bool success = result.Result == ResultCode.Success;
            Show(job + (success && result.Data != null ? "：成功 " + JsonConvert.SerializeObject(result.Data, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore })
                : "：" + (success && string.IsNullOrEmpty(result.Message) ? "成功" : result.Message)));
            return success;
        }
    }
}
