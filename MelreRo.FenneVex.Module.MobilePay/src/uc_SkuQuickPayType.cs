/*
 * A WinForms panel that loads a list of AliCouponInfo records from the cash service on a
 * background thread and shows each one as a checkable uc_SkuItem row. The user picks a row with
 * the mouse or with the host's Up and Down calls. The host then reads the pick through
 * GetSelectedAliCouponInfo. Init must run before the control loads, because OnLoad starts the load
 * and that load calls the service passed to Init. The fields selectedInfo, useSku and
 * listAliCouponInfos are shared by the keyboard methods, the checked-changed handler and the
 * loader.
 */
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Resources;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace MelreRo.FenneVex.Module.MobilePay
{
    public partial class uc_SkuQuickPayType : UserControl
    {
        /// <summary>
        /// Step value handed back to the host. Up and Down reset it to 0, and only Active can set
        /// another value.
        /// </summary>
        private int currentStep = 0;
        private PayChannelControl.ResultEnter _clickAction; //确认按钮点击
        private bool _isActive = false; //当前选项卡是否激活
        /// <summary>
        /// The worker thread and its busy flag stop GetSkuList from starting a second load while
        /// one is still running.
        /// </summary>
        private Thread threadLoadSkuList;
        private bool isLoadingSku = false;
        /// <summary>
        /// Replaced only when the service reports success, so a failed refresh keeps the previously
        /// loaded rows.
        /// </summary>
        private List<AliCouponInfo> listAliCouponInfos;
        /// <summary>
        /// The coupon behind the currently checked row, or null when none is checked. This is what
        /// GetSelectedAliCouponInfo returns.
        /// </summary>
        private AliCouponInfo selectedInfo;
        /// <summary>
        /// When false, pnlUseSku takes the theme's normal colour and any selection is cleared; when
        /// true it is white and the rows are shown.
        /// </summary>
        private bool useSku = true;
        private ICashService cashService;

        public uc_SkuQuickPayType()
        {
            this.InitializeComponent();
            InitControlColor();
            //计算器颜色变更
            ColorService.Instance.OnAppColorChanged += new EventHandler(Instance_OnAppColorChanged);
            // Unsubscribing with a new delegate works because delegates for the same method and
            // target compare equal.
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= new EventHandler(Instance_OnAppColorChanged);
        }

        /// <summary>
        /// 初始化UI
        /// </summary>
        /// <param name="clickAction"></param>
        public void Init(PayChannelControl.ResultEnter clickAction, ICashService cashService)
        {
            lblRefreshData.Image = ImagesContainer.GetImage("icon_refresh.png");

            _clickAction = clickAction;
            this.cashService = cashService;

            // These handlers are added each time Init runs, so calling it twice would fire the
            // toggle and the callback twice per click.
            pnlUseSku.Click += new EventHandler(lblChkUseSku_Click);
            button1.Click += (s, e) => _clickAction();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!this.DesignMode)
            {
                GetSkuList();
            }
        }

        /// <summary>
        /// 激活
        /// </summary>
        /// <returns>返回当前焦点</returns>
        public int Active(int setup = 0)
        {
            _isActive = true;

            // Passing -1 keeps the previous step, so Active(-1) just reports it.
            if (setup != -1)
            {
                currentStep = setup;
            }

            // Every activation starts with no coupon chosen.
            UseSku(false);

            return currentStep;
        }

        public void UnActive()
        {
            _isActive = false;

            ClearSelected();
        }

        /// <summary>
        /// 回车确认
        /// </summary>
        /// <returns>返回焦点或true 表示继续 false 表示不继续</returns>
        public int Enter()
        {
            return currentStep;
        }

        /// <summary>
        /// 上
        /// </summary>
        /// <returns>返回步数或true表示不动 false 表示返回</returns>
        public int Up()
        {
            bool deSel = true;
            if (flowAliCouponInfos.Controls.Count > 0)
            {
                // Index 0 of the flow panel is the designer's pnlUseSku, so SKU rows start at
                // index 1. With nothing checked the index stays 0.
                int index = 0;
                for (int i = 0; i < flowAliCouponInfos.Controls.Count; i++)
                {
                    Control ctrl = flowAliCouponInfos.Controls[i];
                    if (ctrl is uc_SkuItem && (ctrl as uc_SkuItem).IsChecked)
                    {
                        index = i;
                        (ctrl as uc_SkuItem).IsChecked = false;
                        break;
                    }
                }
                // Moving up from the first row (index 1), or with nothing checked, leaves every
                // row unchecked. Example: with rows at 1 to 3 and row 3 checked, row 2 becomes
                // checked.
                if (index > 1)
                {
                    index--;

                    if (flowAliCouponInfos.Controls[index] is uc_SkuItem)
                    {
                        (flowAliCouponInfos.Controls[index] as uc_SkuItem).IsChecked = true;
                        flowAliCouponInfos.ScrollControlIntoView(flowAliCouponInfos.Controls[index]);
                        deSel = false;
                        selectedInfo = (flowAliCouponInfos.Controls[index] as uc_SkuItem).Info;
                    }
                }
            }
            if (deSel)
            {
                selectedInfo = null;
            }
            // A successful move keeps SKU use on. Otherwise UseSku(false) clears the selection and
            // dims pnlUseSku.
            UseSku(!deSel);
            currentStep = 0;
            return currentStep;

        }
        /// <summary>
        /// 下
        /// </summary>
        /// <returns></returns>
        public int Down()
        {
            bool deSel = true;
            if (flowAliCouponInfos.Controls.Count > 0)
            {
                // Defaults to the first SKU row, so Down with nothing checked selects the top row.
                int index = 1;
                for (int i = 0; i < flowAliCouponInfos.Controls.Count; i++)
                {
                    Control ctrl = flowAliCouponInfos.Controls[i];
                    if (ctrl is uc_SkuItem && (ctrl as uc_SkuItem).IsChecked)
                    {
                        index = i;
                        (ctrl as uc_SkuItem).IsChecked = false;
                        // On the last row the index is not advanced, so that same row is checked
                        // again and the selection stays at the bottom.
                        if (index >= flowAliCouponInfos.Controls.Count - 1)
                        {
                            break;
                        }
                        index++;
                        break;
                    }
                }
                // When the panel holds only pnlUseSku (Count 1), index 1 is out of range and the
                // selection is cleared.
                if (flowAliCouponInfos.Controls.Count > index)
                {
                    Control switchCtrl = flowAliCouponInfos.Controls[index];
                    if (switchCtrl is uc_SkuItem)
                    {
                        (switchCtrl as uc_SkuItem).IsChecked = true;
                        flowAliCouponInfos.ScrollControlIntoView(flowAliCouponInfos.Controls[index]);
                        deSel = false;
                        selectedInfo = (flowAliCouponInfos.Controls[index] as uc_SkuItem).Info;
                    }
                }
            }
            if (deSel)
            {
                selectedInfo = null;
            }
            UseSku(!deSel);
            currentStep = 0;
            return currentStep;
        }

        private void uc_SkuPayType_Load(object sender, EventArgs e)
        {
        }

        #region Click
        private void lblRefreshData_Click(object sender, EventArgs e)
        {
            GetSkuList();
        }

        private void pnlUseSku_MouseEnter(object sender, EventArgs e)
        {
            if (useSku)
            {
                pnlUseSku.BackColor = Color.FromArgb(248, 248, 248);
            }
        }

        private void pnlUseSku_MouseLeave(object sender, EventArgs e)
        {
            if (useSku)
            {
                pnlUseSku.BackColor = Color.White;
            }
        }
        private void lblChkUseSku_Click(object sender, EventArgs e)
        {
            UseSku(!useSku);

        }
        /// <summary>
        /// The parameter shadows the field, which is assigned first so the later calls see the new
        /// value.
        /// </summary>
        private void UseSku(bool useSku)
        {
            this.useSku = useSku;

            if (useSku)
            {
                pnlUseSku.BackColor = Color.White;
                ShowSkuItems();
            }
            else
            {
                pnlUseSku.BackColor = ColorService.Instance.NormalColor;
                ClearSelected();
            }

        }
        #endregion
        public void GetSkuList()
        {
            if (!isLoadingSku)
            {
                isLoadingSku = true;

                pnlNotifyContainer.Visible = true;
                lblNotify.Text = "数据同步中，请稍后";

                // A previous worker is aborted before a new one is created. IsBackground keeps the
                // thread from holding the process open.
                if (threadLoadSkuList != null)
                {
                    threadLoadSkuList.Abort();
                }
                threadLoadSkuList = new Thread(new ThreadStart(DoGetSkuList));
                threadLoadSkuList.IsBackground = true;
                threadLoadSkuList.Start();
            }
        }
        private void DoGetSkuList()
        {
            string message = string.Empty;
            try
            {
                // This runs on the worker thread, so the selection is dropped before any new rows
                // exist.
                selectedInfo = null;
                ResultModel<List<AliCouponInfo>> response = cashService.GetSkuList();
                if (response.Result == ResultCode.Success)
                {
                    listAliCouponInfos = response.Data;
                }
                // The message is kept even on failure, so the label can show the service's reason.
                // After an exception it stays empty and the default text is used.
                message = response.Message;
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("获取单品券列表异常", ex);
            }
            // Cleared before the UI update, so a refresh click during the Invoke can already start
            // another load.
            isLoadingSku = false;

            if (this != null && !this.IsDisposed)
            {
                try
                {
                    // Invoke runs the block on the UI thread and blocks this worker until it
                    // finishes.
                    Invoke(new Action(() =>
                    {
                        // The notice shows only when there is nothing to list. With rows present
                        // the text is still set but stays hidden.
                        pnlNotifyContainer.Visible = (listAliCouponInfos == null || listAliCouponInfos.Count <= 0);

                        if (string.IsNullOrEmpty(message))
                        {
                            lblNotify.Text = "当前没有单品优惠\r\n建议关闭单品优惠设置";
                        }
                        else
                        {
                            lblNotify.Text = message;
                        }
                        BindData();
                    }));
                }
                catch (InvalidOperationException)
                {
                    // The control was closed or disposed while the load was running.
                    if (!this.IsDisposed && this.IsHandleCreated)
                    {
                        throw;
                    }
                }
            }

        }

        private void BindData()
        {
            // Old rows are removed first, and this also nulls selectedInfo.
            ClearSkuItems();
            if (listAliCouponInfos != null && listAliCouponInfos.Count > 0)
            {
                foreach (AliCouponInfo info in listAliCouponInfos)
                {
                    uc_SkuItem item = new uc_SkuItem(info);
                    item.OnCheckedChanged += item_OnCheckedChanged;
                    flowAliCouponInfos.Controls.Add(item);
                    // A flow break after each row puts every coupon on its own line.
                    flowAliCouponInfos.SetFlowBreak(item, true);
                }
            }
            // Reapplies the current mode to the new rows: shows them if SKU use is on, or clears
            // checks if it is off.
            UseSku(useSku);
        }
        void item_OnCheckedChanged(object sender, SkuItemCheckedChanged e)
        {
            foreach (Control ctrl in flowAliCouponInfos.Controls)
            {
                if (ctrl != null && ctrl is uc_SkuItem)
                {
                    uc_SkuItem item = ctrl as uc_SkuItem;
                    // Rows are matched by comparing Info with the event's Data. Every other row is
                    // unchecked, so at most one stays checked.
                    if (item.Info == e.Data)
                    {
                        if (e.IsChecked)
                        {
                            selectedInfo = e.Data;
                            // Checking a row by mouse turns SKU use back on.
                            UseSku(true);
                        }
                        else
                        {
                            selectedInfo = null;
                        }
                    }
                    else
                    {
                        item.IsChecked = false;
                    }
                }
            }
        }
        /// <summary>
        /// 显示sku
        /// </summary>
        public void ShowSkuItems()
        {
            for (int i = flowAliCouponInfos.Controls.Count - 1; i >= 0; i--)
            {
                Control ctrl = flowAliCouponInfos.Controls[i];
                if (ctrl != null && ctrl is uc_SkuItem)
                {
                    ctrl.Visible = true;
                }
            }
        }
        public void ClearSkuItems()
        {
            // The loop runs backwards because removing a control shifts the indexes of the ones
            // after it. pnlUseSku is not a uc_SkuItem and stays.
            for (int i = flowAliCouponInfos.Controls.Count - 1; i >= 0; i--)
            {
                Control ctrl = flowAliCouponInfos.Controls[i];
                if (ctrl != null && ctrl is uc_SkuItem)
                {
                    flowAliCouponInfos.Controls.Remove(ctrl);
                }
            }
            selectedInfo = null;
        }
        public void ClearSelected()
        {
            foreach (Control ctrl in flowAliCouponInfos.Controls)
            {
                if (ctrl != null && ctrl is uc_SkuItem)
                {
                    uc_SkuItem item = ctrl as uc_SkuItem;
                    item.IsChecked = false;
                }
            }
            selectedInfo = null;
        }

        /// <summary>
        /// 返回支付宝单品券支付信息
        /// </summary>
        /// <returns></returns>
        public AliCouponInfo GetSelectedAliCouponInfo()
        {
            // Returns null when no row is checked, including right after activation or a reload.
            return selectedInfo;
        }
        #region 颜色变更

        /// <summary>
        /// 初始化UI色调
        /// </summary>
        private void InitControlColor()
        {
            // Only the off state uses the theme colour, so a theme change repaints pnlUseSku just
            // while SKU use is off.
            if (!useSku)
            {
                pnlUseSku.BackColor = ColorService.Instance.NormalColor;
            }

        }

        /// <summary>
        /// 颜色变更
        /// </summary>
        void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            this.InitControlColor();
        }
        #endregion
    }
}
