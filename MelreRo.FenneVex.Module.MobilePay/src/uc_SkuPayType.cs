/*
 * Lets the user pick at most one coupon from a list fetched on a background thread through
 * ICashService.GetSkuList. Init should run before the control loads, since OnLoad starts the fetch
 * that calls cashService; without it the call fails inside the worker and is only logged. The
 * worker marshals back to the UI thread to set the notice and call BindData, which rebuilds one
 * uc_SkuItem row per coupon after the designer's pnlUseSku row in flowAliCouponInfos. Row clicks
 * reach item_OnCheckedChanged and Up/Down move the check by keyboard; both keep selectedInfo and
 * the discount label in step, while UseSku(false) highlights pnlUseSku and clears every check.
 */
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Resources;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using MelreRo.FenneVex.Common;
using Newtonsoft.Json;

namespace MelreRo.FenneVex.Module.MobilePay
{
    public partial class uc_SkuPayType : UserControl
    {
        /// <summary>
        /// Returned by Active, Enter, Up and Down; Up and Down reset it to 0.
        /// </summary>
        int currentStep = 0;
        PayChannelControl.ResultEnter _clickAction;
        private bool _isActive;
        /// <summary>
        /// True means coupon rows are in use; false highlights pnlUseSku and clears the selection.
        /// Starts true.
        /// </summary>
        bool useSku = true;

        public uc_SkuPayType()
        {
            InitializeComponent();
            InitControlColor();
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
        }

        Thread threadLoadSkuList;
        /// <summary>
        /// Set by GetSkuList and cleared only by the worker, so a second request while a fetch runs
        /// does nothing.
        /// </summary>
        bool isLoadingSku = false;
        List<AliCouponInfo> listAliCouponInfos;

        /// <summary>
        /// The coupon returned by GetSelectedAliCouponInfo; null whenever no row is checked.
        /// </summary>
        AliCouponInfo selectedInfo;

        ICashService cashService;

        /// <summary>
        /// Wires all three parts of the pnlUseSku row to one toggle and stores cashService for the
        /// worker thread.
        /// </summary>
        public void Init(PayChannelControl.ResultEnter clickAction, ICashService cashService)
        {
            lblRefreshData.Image = ImagesContainer.GetImage("icon_refresh.png");
            _clickAction = clickAction;
            this.cashService = cashService;

            lblChkUseSku.Image = ImagesContainer.GetImage("icon_check.png");
            lblChkUseSku.Click += lblChkUseSku_Click;
            pnlUseSku.Click += lblChkUseSku_Click;
            lblUseSku.Click += lblChkUseSku_Click;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Skipping the fetch in design mode keeps the designer from calling cashService.
            if (!this.DesignMode)
            {
                GetSkuList();
            }
        }

        /// <summary>
        /// setup -1 keeps the previous step; any other value replaces it, e.g. Active() sets 0.
        /// UseSku(false) then clears any checked row, so activation starts with no coupon.
        /// </summary>
        public int Active(int setup = 0)
        {
            _isActive = true;
            if (setup != -1)
            {
                currentStep = setup;
            }
            UseSku(false);
            return currentStep;
        }

        public void UnActive()
        {
            _isActive = false;
            // Only the row checks and selectedInfo are dropped; useSku and the discount label keep
            // their values.
            ClearSelected();
        }

        public int Enter()
        {
            return currentStep;          
        }

        /// <summary>
        /// Moves the check one row up; index 0 of flowAliCouponInfos is pnlUseSku, so rows start at
        /// 1. With [pnlUseSku, A, B]: B at 2 moves to A; A at 1 fails the start &gt; 1 test, so
        /// nothing is checked, selectedInfo is null and UseSku(false) highlights pnlUseSku; with
        /// nothing checked start is 0 and the same happens.
        /// </summary>
        public int Up() 
        {
            bool isClear = true;
            
            if (flowAliCouponInfos.Controls.Count > 0) 
            {
                int start = 0;
                for (int i = 0; i < flowAliCouponInfos.Controls.Count; i++)
                {
                    Control ctrl = flowAliCouponInfos.Controls[i];
                    if (ctrl is uc_SkuItem && (ctrl as uc_SkuItem).IsChecked)
                    {
                        start = i;
                        (ctrl as uc_SkuItem).IsChecked = false;
                        break;
                    }
                }
                
                if (start > 1)
                {
                    start--;
                    if(flowAliCouponInfos.Controls[start] is uc_SkuItem)
                    {
                        (flowAliCouponInfos.Controls[start] as uc_SkuItem).IsChecked = true;
                        flowAliCouponInfos.ScrollControlIntoView(flowAliCouponInfos.Controls[start]);
                        lblDiscountAmount.Text = (flowAliCouponInfos.Controls[start] as uc_SkuItem).Info.WorthValue.ToString();
                        isClear = false;
                        selectedInfo = (flowAliCouponInfos.Controls[start] as uc_SkuItem).Info;
                    }
                }    
            }

            if (isClear)
            {
                lblDiscountAmount.Text = "0";
                selectedInfo = null;
            }

            UseSku(!isClear);
            
            currentStep = 0;
            return currentStep; 
        }
        
        /// <summary>
        /// Moves the check one row down. start begins at 1, so with nothing checked the first row A
        /// is picked; A at 1 moves to B at 2; B at the last index is unchecked, start stays 2 and B
        /// is checked again, so the check stops at the end.
        /// </summary>
        public int Down() 
        {
            bool isClear = true;

            if (flowAliCouponInfos.Controls.Count > 0)
            {
                int start = 1;
                for (int i = 0; i < flowAliCouponInfos.Controls.Count; i++)
                {
                    Control ctrl = flowAliCouponInfos.Controls[i];
                    if (ctrl is uc_SkuItem && (ctrl as uc_SkuItem).IsChecked)
                    {
                        start = i;
                        (ctrl as uc_SkuItem).IsChecked = false;

                        if (start >= flowAliCouponInfos.Controls.Count - 1)
                        {
                            break;
                        }

                        start++;
                        break;
                    }
                }

                // If pnlUseSku is the only control, start 1 equals Count and nothing is selected.
                if (flowAliCouponInfos.Controls.Count > start)
                {
                    if(flowAliCouponInfos.Controls[start] is uc_SkuItem)
                    {
                        (flowAliCouponInfos.Controls[start] as uc_SkuItem).IsChecked = true;
                        flowAliCouponInfos.ScrollControlIntoView(flowAliCouponInfos.Controls[start]);
                        lblDiscountAmount.Text = (flowAliCouponInfos.Controls[start] as uc_SkuItem).Info.WorthValue.ToString();
                        isClear = false;
                        selectedInfo = (flowAliCouponInfos.Controls[start] as uc_SkuItem).Info;
                    }
                }
            }

            if (isClear)
            {
                lblDiscountAmount.Text = "0";
                selectedInfo = null;
            }

            // A found row turns coupon mode on; none turns it off, which also clears every check.
            UseSku(!isClear);

            currentStep = 0;
            return currentStep; 
        }

        private void uc_SkuPayType_Load(object sender, EventArgs e)
        {

        }

        private void lblRefreshData_Click(object sender, EventArgs e)
        {
            GetSkuList();
        }

        /// <summary>
        /// Hover shading applies only while pnlUseSku is not highlighted, that is while useSku is
        /// true.
        /// </summary>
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
        /// On true every row is made visible and pnlUseSku is plain white; on false pnlUseSku takes
        /// NormalColor, every row is unchecked and the discount shows 0.
        /// </summary>
        private void UseSku(bool useSku)
        {
            this.useSku = useSku;
            if (useSku)
            {
                lblChkUseSku.Image = ImagesContainer.GetImage("icon_check.png");
                pnlUseSku.BackColor = Color.White;
                lblUseSku.ForeColor = Color.Black;
                ShowSkuItems();
            }
            else
            {
                lblChkUseSku.Image = ImagesContainer.GetImage("icon_checked.png");
                pnlUseSku.BackColor = ColorService.Instance.NormalColor;
                lblUseSku.ForeColor = Color.White;
                ClearSelected();
                lblDiscountAmount.Text = "0";
            }
        }
        
        public void GetSkuList()
        {
            if (!isLoadingSku)
            {
                isLoadingSku = true;
                pnlNotifyContainer.Visible = true;

                lblNotify.Text = "数据同步中，请稍后";

                if (threadLoadSkuList != null)
                {
                    threadLoadSkuList.Abort();
                }

                threadLoadSkuList = new Thread(DoGetSkuList);
                threadLoadSkuList.IsBackground = true;
                threadLoadSkuList.Start();
            }
        }
        
        /// <summary>
        /// 获取单品列表
        /// </summary>
        private void DoGetSkuList()
        {
            // Runs on the worker thread. tempNotify stays empty if the call throws, and the UI
            // step below then shows the default no-coupon notice.
            var tempNotify = string.Empty;
            try
            {
                selectedInfo = null;

                var r = cashService.GetSkuList();
                if (r.Result == ResultCode.Success)
                {
                    // Only a successful result replaces the list; otherwise the previous list
                    // stays and is bound again below, while the returned message is still shown.
                    listAliCouponInfos = r.Data;
                }

                tempNotify = r.Message;
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("获取单品券列表异常", ex);
            }
            // Cleared before marshalling, so a later refresh can start even if Invoke fails.
            isLoadingSku = false;

            if (this != null && !this.IsDisposed) 
            {
                try
                {
                    // Controls belong to the UI thread, so the notice and rows are set through
                    // Invoke, which blocks this worker until the UI thread has run them.
                    this.Invoke(new Action(() => 
                    {
                        if (listAliCouponInfos != null && listAliCouponInfos.Count > 0)
                        {
                            pnlNotifyContainer.Visible = false;
                        }
                        else
                        {
                            pnlNotifyContainer.Visible = true;
                        }

                        if (string.IsNullOrEmpty(tempNotify))
                        {
                            lblNotify.Text = "当前没有单品优惠\r\n建议关闭单品优惠设置";
                        }
                        else
                        {
                            lblNotify.Text = tempNotify;
                        }

                        BindData();
                    }));
                }
                catch (InvalidOperationException ex)
                {
                    // The control was closed or its handle destroyed while loading.
                    if (!this.IsDisposed && this.IsHandleCreated)
                    {
                        throw;
                    }
                    LogUtil.ErrorLog("获取单品券列表异常", ex);
                }
            }            
        }

        /// <summary>
        /// 绑定单品数据
        /// </summary>
        private void BindData()
        {
            // Old rows are removed first so a repeated fetch doesn't stack duplicates.
            ClearSkuItems();

            if (listAliCouponInfos != null && listAliCouponInfos.Count > 0)
            {
                foreach (var item in listAliCouponInfos)
                {
                    uc_SkuItem skuItem = new uc_SkuItem(item);
                    skuItem.OnCheckedChanged += item_OnCheckedChanged;
                    flowAliCouponInfos.Controls.Add(skuItem);
                    // A flow break after each row puts every coupon on its own line.
                    flowAliCouponInfos.SetFlowBreak(skuItem, true);
                }
            }

            // Reapplies the current mode to the new rows; with useSku false they stay unchecked
            // and the discount shows 0.
            UseSku(useSku);
        }

        /// <summary>
        /// For the clicked row, a check makes its coupon selectedInfo, shows its WorthValue and
        /// turns coupon mode on, and an uncheck clears the selection and shows 0. Every other row
        /// is unchecked; setting IsChecked from code raises no event, so this handler doesn't
        /// recurse.
        /// </summary>
        void item_OnCheckedChanged(object sender, SkuItemCheckedChanged e)
        {
            foreach (var ctrl in flowAliCouponInfos.Controls)
            {
                if (ctrl != null && ctrl is uc_SkuItem)
                {
                    var skuItem = ctrl as uc_SkuItem;
                    // Rows are matched by their coupon with ==, not by sender.
                    if (skuItem.Info == e.Data)
                    {
                        if (e.IsChecked)
                        {
                            selectedInfo = e.Data;
                            lblDiscountAmount.Text = selectedInfo.WorthValue.ToString();
                            UseSku(true);
                        }
                        else
                        {
                            selectedInfo = null;
                            lblDiscountAmount.Text = "0";
                        }
                    }
                    else
                    {
                        skuItem.IsChecked = false;
                    }
                }
            }
        }

        public void ShowSkuItems()
        {
            for (int i = flowAliCouponInfos.Controls.Count - 1; i >= 0; i--)
            {
                var ctrl = flowAliCouponInfos.Controls[i];
                if (ctrl != null && ctrl is uc_SkuItem)
                {
                    ctrl.Visible = true;
                }
            }
        }

        /// <summary>
        /// 清空单品项
        /// </summary>
        public void ClearSkuItems()
        {
            // Walking backwards keeps indices valid while removing; only uc_SkuItem rows go, so
            // pnlUseSku stays.
            for (int i = flowAliCouponInfos.Controls.Count - 1; i >= 0; i--)
            {
                var ctrl = flowAliCouponInfos.Controls[i];
                if (ctrl != null && ctrl is uc_SkuItem)
                {
                    flowAliCouponInfos.Controls.Remove(ctrl);
                }
            }
            selectedInfo = null;
        }

        /// <summary>
        /// 清空单品选中状态
        /// </summary>
        public void ClearSelected()
        {
            // Unchecks through the setter, which repaints but raises no event, so callers reset
            // the discount label themselves.
            foreach (var ctrl in flowAliCouponInfos.Controls)
            {
                if (ctrl != null && ctrl is uc_SkuItem)
                {
                    var skuItem = ctrl as uc_SkuItem;
                    skuItem.IsChecked = false;
                }
            }
            selectedInfo = null;
        }

        public AliCouponInfo GetSelectedAliCouponInfo()
        {
            return selectedInfo;
        }
        
        private void InitControlColor()
        {
            // Only a highlighted pnlUseSku takes NormalColor; this reruns on an app colour change
            // to pick up the new value.
            if (!useSku)
            {
                pnlUseSku.BackColor = ColorService.Instance.NormalColor;
            }
        }

        void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            InitControlColor();
        }
    }
}
