/*
 * Wraps a scan-code child control as one payment step that a host form drives with Enter presses.
 * Init takes the host's callbacks from a keyed dictionary and gives the child this control's Enter
 * and cHide as delegates. Active loads the amount and enables input. Each Enter then moves a
 * two-stage counter: the first press only arms it, and the second forwards to the child. When the
 * child reports 1, UnActive resets, hides the child and fires the host's result callback.
 */
using MelreRo.FenneVex.PluginApi;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Resources;

namespace MelreRo.FenneVex.Module.MobilePay
{
    public class MemberPayChannelControl : UserControl
    {
        private IMemberService _memberService;

        public delegate int ResultEnter();
        public delegate int ResultHide();
        private string money;
        /// <summary>
        /// Stage counter: 0 after Active or UnActive, and 1 once the first Enter has been taken.
        /// </summary>
        private int step;
        private Action _resultAction;
        private Action _hideAction;

        private System.ComponentModel.IContainer components;
        private uc_MemberScanCode uc_ScanCode;

        public MemberPayChannelControl()
        {
            InitializeComponent();
            InitControlColor();
            ColorService.Instance.OnAppColorChanged += new EventHandler(Instance_OnAppColorChanged);
            // A new delegate over the same instance method compares equal to the one added, so
            // this removal matches the subscription.
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= new EventHandler(Instance_OnAppColorChanged);
        }
        private void InitControlColor()
        {

        }
        private void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            this.InitControlColor();
        }
        

        public void Init(IMemberService memberService, Dictionary<string, Action> keyboardAction, IntPtr mainHandle
            , IntPtr masterHandle, Dictionary<string, bool> payChannelInfo)
        {
            // Stays disabled until Active, so Enter returns 0 in between.
            this.Enabled = false;
            // A missing key leaves the matching callback null.
            if (keyboardAction != null && keyboardAction.ContainsKey("resultAction"))
            {
                this._resultAction = keyboardAction["resultAction"];
            }
            if (keyboardAction != null && keyboardAction.ContainsKey("hideAction"))
            {
                this._hideAction = keyboardAction["hideAction"];
            }
            _memberService = memberService;
            // The child can call back into this control's step logic and ask the host to hide.
            this.uc_ScanCode.Init( _memberService, new ResultEnter(Enter), keyboardAction, new ResultHide(cHide));
            this.uc_ScanCode.MainHandle = mainHandle;
            this.uc_ScanCode.MasterHandle = masterHandle;
            
        }

        public void Active(string money)
        {
            this.money = money;
            this.step = 0;
            this.Enabled = true;
            this.uc_ScanCode.Active(this.money);
        }
        public void UnActive()
        {
            this.step = 0;
            this.Enabled = false;
            this.uc_ScanCode.Visible = false;
            this._resultAction();
        }
        public int cHide()
        {
            this._hideAction();
            return 1;
        }
        /// <summary>
        /// Returns 0 when disabled or on the arming press, and the child's result otherwise.
        /// Example: after Active, the first call sets step to 1 and returns 0; a later call where
        /// the child returns 1 runs UnActive, which resets step to 0, and then returns 1.
        /// </summary>
        public int Enter()
        {
            int result = 0;

            if (this.Enabled)
            {
                switch (step)
                {
                    case 0:
                        this.step += 1;
                        break;
                    case 1:
                        result = this.uc_ScanCode.Enter();
                        if (result == 1)
                        {
                            this.UnActive();
                        }
                        break;
                }
            }
            return result;
        }

        public void paycode()
        {
            this.uc_ScanCode.paycode();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.uc_ScanCode = new uc_MemberScanCode();
            this.SuspendLayout();
            // 
            // uc_ScanCode
            // 
            this.uc_ScanCode.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.uc_ScanCode.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uc_ScanCode.Location = new System.Drawing.Point(0, 0);
            this.uc_ScanCode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.uc_ScanCode.Name = "uc_ScanCode";
            this.uc_ScanCode.Size = new System.Drawing.Size(290, 340);
            this.uc_ScanCode.TabIndex = 2;
            this.uc_ScanCode.Visible = true;
            // 
            // MemberPayChannelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.Controls.Add(this.uc_ScanCode);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "PayChannelControl";
            this.Size = new System.Drawing.Size(290, 340);
            this.ResumeLayout(false);
        }
    }
}
