using System.Windows.Forms;
using System;
using System.Collections.Generic;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Module.MobilePay
{
    /// <summary>
    /// 在线支付通道
    /// </summary>
    public partial class PrePayChannelControl : UserControl
    {
        #region 窗体变量
        /// <summary>
        /// 服务对象
        /// </summary>
        private ICashService cashService;
        /// <summary>
        /// 需要支付的金额
        /// </summary>
        private string money;

        /// <summary>
        /// 支付步骤 0 选择支付方式 1 扫描枪扫码界面  2 二维码界面
        /// </summary>
        public int step = 0;

        /// <summary>
        /// 点击esc返回的命令消息
        /// </summary>
        private Action _resultAction;


        /// <summary>
        /// 类被调用时的步骤
        /// </summary>
        private int enterSetp = 0;

        public bool canAutoUnistall = true;
        #endregion

        public PrePayChannelControl()
        {
            InitializeComponent();

        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="cashService"> </param>
        /// <param name="keyboardAction"></param>
        /// <param name="mainHandle">主界面指针</param>
        /// <param name="masterHandle">父终端界面指针</param>
        /// <param name="payChannelInfo">使用的通道 key = 显示名称 value = Enabled  true 开启</param>
        public void Init(ICashService cashService, Dictionary<string, Action> keyboardAction, IntPtr mainHandle, IntPtr masterHandle, Dictionary<string, bool> payChannelInfo)
        {
            this.Enabled = false;
            if (keyboardAction != null && keyboardAction.ContainsKey("resultAction"))
            {
                this._resultAction = keyboardAction["resultAction"];
            }
            
            this.cashService = cashService;

            this.uc_CheckPayType.Init(Enter);
            this.uc_ScanCode.Init(cashService, Enter, keyboardAction);
            this.uc_ScanCode.MainHandle = mainHandle;
            this.uc_ScanCode.MasterHandle = masterHandle;
            this.uc_QrCode.Init(cashService, Enter, payChannelInfo, keyboardAction);
            this.uc_QrCode.MainHandle = mainHandle;  
            this.uc_QrCode.MasterHandle = masterHandle;

            ShowPayTypePanel();
        }

        /// <summary>
        /// 解锁控件
        /// </summary>
        public void Active(string money)
        {
            //记录金额
            this.money = money;
            //设置当前步骤
            this.step = 0;
            //解锁当前控件
            this.Enabled = true;

            this.uc_ScanCode.Visible = false;
            this.uc_QrCode.Visible = false;
            //解锁支付类型选择面板
            this.ShowPayTypePanel();
            SetPayTypePanelActive(0);
        }

        /// <summary>
        /// 卸载控件
        /// </summary>
        public void UnActive()
        {
            this.step = 0;
            //锁定当前控件
            this.Enabled = false;

            if (this.step == 0)
            {
                SendKeys.SendWait("{up}");

            }

            if (canAutoUnistall)
            {
                ShowPayTypePanel();
            }

            SetPayTypePanelUnActive();

            this.uc_ScanCode.Visible = false;
            this.uc_QrCode.Visible = false;

            _resultAction();
        }

        /// <summary>
        /// 卸载控件
        /// </summary>
        public int UnActiveEx()
        {
            UnActive();
            return 0;
        }

        #region 方向键
        /// <summary>
        /// 向上
        /// </summary>
        public void Up()
        {

            if (this.Enabled)
            {
                switch (this.step)
                {
                    case 0:
                        if (this.uc_CheckPayType.Enabled == true && this.uc_CheckPayType.Visible == true)
                        {
                            this.uc_CheckPayType.Up();
                        }
                        break;
                    case 1:
                        break;
                    case 2:
                        this.uc_QrCode.Up();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 向下
        /// </summary>
        public void Down()
        {

            if (this.Enabled)
            {
                switch (this.step)
                {
                    case 0:
                        if (this.uc_CheckPayType.Enabled == true && this.uc_CheckPayType.Visible == true)
                        {
                            this.uc_CheckPayType.Down();
                        }
                        break;
                    case 1:

                        break;
                    case 2:
                        this.uc_QrCode.Down();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 回车键处理
        /// </summary>
        public int Enter()
        {
            int returnValue = 0;
            if (this.Enabled)
            {
                switch (this.step)
                {
                    case 0:
                        int counts = 0;
                        counts = uc_CheckPayType.Enter();
                        if (counts == 0)
                        {
                            return 0;
                        }
                        string remark = uc_CheckPayType.getremark();
                        if (RegexUtil.IsURLSpecialChar(remark))
                        {
                             LFMessageBox msg1 = new LFMessageBox("押金收款备注中不能包含 = ? && 特殊字符。", "输入错误", MessageBoxButtons.OK);
                              msg1.ShowDialog();
                              return 0;
                        }
                        HidePayTypePanel();
                        if (counts == 1)
                        {
                            this.uc_ScanCode.Visible = true;
                            this.uc_ScanCode.Active(this.money, remark);
                        }
                        else
                            if (counts == 2)
                            {
                                this.uc_QrCode.Visible = true;
                                this.uc_QrCode.Active(this.money, remark);
                            }
                        step += counts;
                        break;
                    case 1:

                        returnValue = this.uc_ScanCode.Enter();
                        if (returnValue == 1)
                        {
                            UnActive();
                        }
                        break;
                    case 2:

                        returnValue = this.uc_QrCode.Enter();
                        if (returnValue == 2)
                        {
                            UnActive();
                            this.uc_QrCode._paySetup = 0;
                            if (Win32Api.FindWindow(null, "PayTypeFrm") != IntPtr.Zero)
                            {
                                dynamic payTypeFrm = Control.FromHandle(Win32Api.FindWindow(null, "PayTypeFrm"));
                                payTypeFrm.Close();
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 退出键处理
        /// </summary>
        public int Esc()
        {
            int returnValue = 0;
            if (this.Enabled)
            {
                this.ShowPayTypePanel();
                switch (this.step)
                {
                    case 0:
                        this.step = 0;
                        this.Enabled = false;

                        this.SetPayTypePanelUnActive();

                        this.uc_ScanCode.Visible = false;
                        this.uc_QrCode.Visible = false;
                        returnValue = 1;
                        break;
                    case 1:
                        this.step -= this.uc_ScanCode.Esc();
                        if (this.step != 1)
                        {
                            //解锁支付类型面板
                            this.uc_ScanCode.Visible = false;
                            this.SetPayTypePanelActive(-1);
                        }
                        break;
                    case 2:
                        this.step -= this.uc_QrCode.Esc();
                        if (this.step != 2)
                        {
                            //解锁支付类型面板
                            this.uc_QrCode.Visible = false;
                            this.SetPayTypePanelActive(-1);
                        }
                        break;
                    default:
                        break;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 处理delete键 主要处理 shift+delete = delete  delete = -
        /// </summary>
        public void Delete()
        {

            if (this.Enabled)
            {
                switch (this.step)
                {
                    case 0:

                        if (this.uc_CheckPayType.Enabled == true)
                        {
                            if (this.uc_CheckPayType.Visible == true)
                            {
                            }
                        }
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion

        /// <summary>
        /// 获取交易
        /// </summary>
        /// <returns></returns>
        public OrderItem GetResult()
        {
            OrderItem returnValue = null;
            switch (step)
            {
                case 0:
                    returnValue = null;
                    break;
                case 1:
                    returnValue = uc_ScanCode.GetResult();

                    break;
                case 2:
                    returnValue = uc_QrCode.GetResult();
                    break;
                default:
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// 获取交易订单号
        /// </summary>
        /// <returns></returns>
        public string GetResult_OrderId()
        {
            string returnValue = "";
            if (this.uc_ScanCode != null && this.uc_ScanCode.GetResult() != null)
            {
                returnValue = uc_ScanCode.GetResult().OrderId;
            }
            if (string.IsNullOrEmpty(returnValue) && this.uc_QrCode != null && uc_QrCode.GetResult() != null)
            {
                returnValue = uc_QrCode.GetResult().OrderId;
            }
            return returnValue;
        }

        #region 选择支付类型界面时得操作方法
        /// <summary>
        /// 显示支付选择面板
        /// </summary>
        private void ShowPayTypePanel()
        {
            this.uc_CheckPayType.Visible = true;
        }

        /// <summary>
        /// 隐藏支付选择面板
        /// </summary>
        private void HidePayTypePanel()
        {
            this.uc_CheckPayType.Visible = false;
        }

        /// <summary>
        /// 设置支付类型选择面板状态
        /// </summary>
        /// <param name="step"> 0     1 = 向上 2= 向下</param>
        private void SetPayTypePanelActive(int step = 0)
        {
            this.uc_CheckPayType.Active(step);
        }

        /// <summary>
        /// 设置支付类型选择面板状态
        /// </summary>
        private void SetPayTypePanelUnActive()
        {
            this.uc_CheckPayType.UnActive();
        }
        #endregion

        /// <summary>
        /// 窗体数值改变事件
        /// </summary>
        private void Instance_OnValueChange(object sender, GlobalServiceChangeArgs e)
        {
            switch (e.Type)
            {
                case SaveConfigEnum.SaveProgramConfig:
                    if (this.step == 0)
                    {
                        this.ShowPayTypePanel();
                    }
                    break;
                default:
                    break;
            }

        }
        #region 通道之间调用方法
        /// <summary>
        /// 组件之间关联方法
        /// </summary>
        /// <param name="money"></param>
        public void changMoney(decimal money)
        {
            this.money = money.ToString();
        }
        /// <summary>
        /// 子功能 即扫码类的 改变金额
        /// </summary>
        /// <param name="money"></param>
        public void changeChildMoney(decimal money)
        {
            this.uc_ScanCode.changeMoney(money);
        }
        /// <summary>
        /// 子功能 即扫码类的 改变条码
        /// </summary>
        /// <param name="bar"></param>
        public void changeBarString(string bar)
        {
            this.uc_ScanCode.changeBar(bar);
        }
        #endregion
    }
}
