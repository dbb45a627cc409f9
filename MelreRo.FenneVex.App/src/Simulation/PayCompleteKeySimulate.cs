using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;

namespace MelreRo.FenneVex.App.Simulation
{
    /// <summary>
    /// 支付完成后的模拟操作：
    /// 1. 设置窗体用 (主窗体句柄, 设置窗体句柄) 打开它，编辑 GlobalCacheService.SimulateConfigInfo 中的任务，保存后刷新设置窗体的任务列表；
    /// 2. 支付窗体支付成功后按类型名反射创建它 (主窗体句柄)，先调 backaction() 切回收银程序窗口，设置 FormStr，再调 Simulate() 依次执行任务：
    ///    Cursor 在 Location（"x,y"）处单击，Key 发送 KeyCode（SendKeys 格式，如 {ENTER}），Input 输入本次金额（SmartMoneyValue）；
    ///    每个任务执行 Repeat 次（至少一次），每次后等待 Frequency 毫秒。
    /// </summary>
    public class PayCompleteKeySimulate : Form
    {
        /// <summary>
        /// 调用来源："App" 普通收款，"Member" 会员消费（由支付窗体反射设置）
        /// </summary>
        public string FormStr = "App";

        private readonly IntPtr _mainHandle;
        private readonly IntPtr _settingHandle;
        private List<SimulationConfig> _tasks;

        private static readonly string[] PayTypeNames = { "微信支付", "支付宝支付", "牡丹卡支付", "信用卡支付", "银联卡支付", "现金支付", "餐卡支付" };
        private static readonly string[] ActionTypeNames = { "光标点击", "按键", "输入金额" };

        private const int MOUSEEVENTF_LEFTDOWN = 0x0002;
        private const int MOUSEEVENTF_LEFTUP = 0x0004;

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool SetCursorPos(int x, int y);

        [DllImport("user32.dll")]
        private static extern void mouse_event(int dwFlags, int dx, int dy, int dwData, int dwExtraInfo);

        private ListBox lstTasks;
        private Label lblType;
        private ComboBox cbType;
        private Label lblLocation;
        private TextBox txtLocation;
        private Button btnPickLocation;
        private Label lblKeyCode;
        private TextBox txtKeyCode;
        private Label lblFrequency;
        private NumericUpDown numFrequency;
        private Label lblSimulationType;
        private ComboBox cbSimulationType;
        private Label lblMoney;
        private TextBox txtMoney;
        private Label lblGoods;
        private TextBox txtGoods;
        private Label lblRepeat;
        private NumericUpDown numRepeat;
        private Button btnAdd;
        private Button btnUpdate;
        private Button btnDelete;
        private Button btnSave;
        private System.Windows.Forms.Timer pickTimer;

        /// <summary>
        /// 执行用：支付窗体按类型名反射创建
        /// </summary>
        public PayCompleteKeySimulate(IntPtr mainHandle)
        {
            _mainHandle = mainHandle;
        }

        /// <summary>
        /// 编辑用：设置窗体打开
        /// </summary>
        public PayCompleteKeySimulate(IntPtr mainHandle, IntPtr settingHandle)
        {
            _mainHandle = mainHandle;
            _settingHandle = settingHandle;
            InitializeComponent();
            _tasks = GlobalCacheService.Instance.SimulateConfigInfo == null
                ? new List<SimulationConfig>()
                : GlobalCacheService.Instance.SimulateConfigInfo.ToList();
            cbType.SelectedIndex = 1;
            cbSimulationType.SelectedIndex = 0;
            RefreshTaskList();

            lstTasks.SelectedIndexChanged += (sender, e) => ShowTask();
            btnAdd.Click += (sender, e) =>
            {
                _tasks.Add(ReadTask());
                RefreshTaskList();
                lstTasks.SelectedIndex = _tasks.Count - 1;
            };
            btnUpdate.Click += (sender, e) =>
            {
                int index = lstTasks.SelectedIndex;
                if (index < 0) return;
                _tasks[index] = ReadTask();
                RefreshTaskList();
                lstTasks.SelectedIndex = index;
            };
            btnDelete.Click += (sender, e) =>
            {
                int index = lstTasks.SelectedIndex;
                if (index < 0) return;
                _tasks.RemoveAt(index);
                RefreshTaskList();
            };
            btnSave.Click += (sender, e) => SaveTasks();
            // 3 秒内把鼠标移到收银程序的目标位置，到时取光标坐标
            btnPickLocation.Click += (sender, e) =>
            {
                btnPickLocation.Enabled = false;
                btnPickLocation.Text = "3秒后取点";
                pickTimer.Start();
            };
            pickTimer.Tick += (sender, e) =>
            {
                pickTimer.Stop();
                Point point = Cursor.Position;
                txtLocation.Text = string.Format("{0},{1}", point.X, point.Y);
                btnPickLocation.Text = "取光标位置";
                btnPickLocation.Enabled = true;
            };
        }

        /// <summary>
        /// 切回收银程序（程序设置中的进程名）的主窗口，模拟的按键发往它
        /// </summary>
        public void backaction()
        {
            try
            {
                string processName = GlobalCacheService.Instance.ProgramConfig.ProcessName;
                if (string.IsNullOrEmpty(processName)) return;
                Process process = Process.GetProcessesByName(processName).FirstOrDefault(p => p.MainWindowHandle != IntPtr.Zero);
                if (process != null)
                {
                    SetForegroundWindow(process.MainWindowHandle);
                    Thread.Sleep(200);
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("模拟操作切换收银程序窗口异常", ex);
            }
        }

        /// <summary>
        /// 依次执行模拟任务
        /// </summary>
        public void Simulate()
        {
            List<SimulationConfig> tasks = GlobalCacheService.Instance.SimulateConfigInfo;
            if (tasks == null) return;
            try
            {
                foreach (SimulationConfig task in tasks.ToList())
                {
                    int times = Math.Max(1, task.Repeat);
                    for (int i = 0; i < times; i++)
                    {
                        RunTask(task);
                        if (task.Frequency > 0)
                            Thread.Sleep(task.Frequency);
                    }
                }
                LogUtil.BehaviorLog(string.Format("{0}支付完成，执行模拟操作{1}项", FormStr, tasks.Count));
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("执行模拟操作异常", ex);
            }
        }

        private static void RunTask(SimulationConfig task)
        {
            switch (task.Type)
            {
                case ActionType.Cursor:
                    string[] xy = (task.Location ?? string.Empty).Split(',');
                    int x, y;
                    if (xy.Length == 2 && int.TryParse(xy[0], out x) && int.TryParse(xy[1], out y))
                    {
                        SetCursorPos(x, y);
                        mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
                        mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
                    }
                    break;
                case ActionType.Key:
                    if (!string.IsNullOrEmpty(task.KeyCode))
                        SendKeys.SendWait(task.KeyCode);
                    break;
                case ActionType.Input:
                    SendKeys.SendWait(GlobalCacheService.Instance.SmartMoneyValue);
                    break;
            }
        }

        private SimulationConfig ReadTask()
        {
            return new SimulationConfig
            {
                Type = (ActionType)cbType.SelectedIndex,
                Location = txtLocation.Text.Trim(),
                KeyCode = txtKeyCode.Text.Trim(),
                Frequency = (int)numFrequency.Value,
                SimulationType = (cbSimulationType.SelectedIndex + 1).ToString(),
                SimulationMoney = txtMoney.Text.Trim(),
                SimulationGoods = txtGoods.Text.Trim(),
                Repeat = (int)numRepeat.Value
            };
        }

        private void ShowTask()
        {
            int index = lstTasks.SelectedIndex;
            if (index < 0) return;
            SimulationConfig task = _tasks[index];
            cbType.SelectedIndex = (int)task.Type;
            txtLocation.Text = task.Location;
            txtKeyCode.Text = task.KeyCode;
            numFrequency.Value = Math.Min(numFrequency.Maximum, Math.Max(numFrequency.Minimum, task.Frequency));
            int payType;
            cbSimulationType.SelectedIndex = int.TryParse(task.SimulationType, out payType) && payType >= 1 && payType <= PayTypeNames.Length ? payType - 1 : 0;
            txtMoney.Text = task.SimulationMoney;
            txtGoods.Text = task.SimulationGoods;
            numRepeat.Value = Math.Min(numRepeat.Maximum, Math.Max(numRepeat.Minimum, task.Repeat));
        }

        private void RefreshTaskList()
        {
            lstTasks.Items.Clear();
            for (int i = 0; i < _tasks.Count; i++)
            {
                SimulationConfig task = _tasks[i];
                string action = task.Type == ActionType.Cursor ? task.Location : task.Type == ActionType.Key ? task.KeyCode : "金额";
                lstTasks.Items.Add(string.Format("{0}.{1} {2} ×{3}", i + 1, ActionTypeNames[(int)task.Type], action, Math.Max(1, task.Repeat)));
            }
        }

        /// <summary>
        /// 保存任务并刷新设置窗体的任务列表
        /// </summary>
        private void SaveTasks()
        {
            GlobalCacheService.Instance.SimulateConfigInfo = _tasks.ToList();
            GlobalCacheService.Instance.SaveConfig(SaveConfigEnum.SaveSimulateActionConfig);
            SettingFrm settingFrm = Control.FromHandle(_settingHandle) as SettingFrm;
            if (settingFrm != null)
                settingFrm.readSimulations();
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lstTasks = new ListBox();
            this.lblType = new Label();
            this.cbType = new ComboBox();
            this.lblLocation = new Label();
            this.txtLocation = new TextBox();
            this.btnPickLocation = new Button();
            this.lblKeyCode = new Label();
            this.txtKeyCode = new TextBox();
            this.lblFrequency = new Label();
            this.numFrequency = new NumericUpDown();
            this.lblSimulationType = new Label();
            this.cbSimulationType = new ComboBox();
            this.lblMoney = new Label();
            this.txtMoney = new TextBox();
            this.lblGoods = new Label();
            this.txtGoods = new TextBox();
            this.lblRepeat = new Label();
            this.numRepeat = new NumericUpDown();
            this.btnAdd = new Button();
            this.btnUpdate = new Button();
            this.btnDelete = new Button();
            this.btnSave = new Button();
            this.pickTimer = new System.Windows.Forms.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.numFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRepeat)).BeginInit();
            this.SuspendLayout();
            // lstTasks
            this.lstTasks.Location = new Point(12, 12);
            this.lstTasks.Size = new Size(220, 290);
            // 右侧字段：标签 x=245，输入框 x=330
            AddField(this.lblType, "操作类型：", this.cbType, 12);
            this.cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbType.Items.AddRange(ActionTypeNames);
            AddField(this.lblLocation, "光标位置：", this.txtLocation, 44);
            this.txtLocation.Size = new Size(90, 24);
            this.btnPickLocation.Location = new Point(425, 43);
            this.btnPickLocation.Size = new Size(85, 26);
            this.btnPickLocation.Text = "取光标位置";
            AddField(this.lblKeyCode, "按键：", this.txtKeyCode, 76);
            AddField(this.lblFrequency, "间隔毫秒：", this.numFrequency, 108);
            this.numFrequency.Maximum = 60000;
            this.numFrequency.Increment = 100;
            AddField(this.lblSimulationType, "支付类型：", this.cbSimulationType, 140);
            this.cbSimulationType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSimulationType.Items.AddRange(PayTypeNames);
            AddField(this.lblMoney, "金额：", this.txtMoney, 172);
            AddField(this.lblGoods, "摇杆号：", this.txtGoods, 204);
            AddField(this.lblRepeat, "数量：", this.numRepeat, 236);
            this.numRepeat.Minimum = 1;
            this.numRepeat.Maximum = 100;
            this.numRepeat.Value = 1;
            // buttons
            this.btnAdd.Location = new Point(245, 272);
            this.btnAdd.Size = new Size(62, 30);
            this.btnAdd.Text = "添加";
            this.btnUpdate.Location = new Point(312, 272);
            this.btnUpdate.Size = new Size(62, 30);
            this.btnUpdate.Text = "修改";
            this.btnDelete.Location = new Point(379, 272);
            this.btnDelete.Size = new Size(62, 30);
            this.btnDelete.Text = "删除";
            this.btnSave.Location = new Point(446, 272);
            this.btnSave.Size = new Size(64, 30);
            this.btnSave.Text = "保存";
            // pickTimer
            this.pickTimer.Interval = 3000;
            // PayCompleteKeySimulate
            this.ClientSize = new Size(524, 314);
            this.Controls.Add(this.lstTasks);
            this.Controls.Add(this.btnPickLocation);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSave);
            this.Font = new Font("微软雅黑", 9F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PayCompleteKeySimulate";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "支付完成模拟操作";
            ((System.ComponentModel.ISupportInitialize)(this.numFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRepeat)).EndInit();
            this.ResumeLayout(false);
        }

        private void AddField(Label label, string text, Control input, int top)
        {
            label.Location = new Point(245, top);
            label.Size = new Size(80, 24);
            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleLeft;
            input.Location = new Point(330, top);
            input.Size = new Size(180, 24);
            this.Controls.Add(label);
            this.Controls.Add(input);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && pickTimer != null)
            {
                pickTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
