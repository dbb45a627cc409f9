/*
 * Provides a three-option selector: a remark text area at index 0, a scan tile at index 1 and a
 * QR-code tile at index 2, with the current choice held in _activeSetup. A host calls Init with a
 * callback, then drives the selection through Active, UnActive, Up, Down and Enter, and reads the
 * typed text through getremark. Clicking either image tile sets the index and invokes the
 * callback, while the remark area only changes colour and takes focus. InitControlColor repaints
 * all three areas from _activeSetup and the current ColorService theme, and it runs on Load, on
 * every Active call and on each theme change until Dispose detaches it.
 */
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Resources;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Module.MobilePay
{
    /// <summary>
    /// Images are picked by theme: every theme branch below tests blue, orange and green in turn,
    /// and any other ColorType value leaves the tile images as they were.
    /// </summary>
    public class uc_CheckPrePayType : UserControl
    {
        /// <summary>
        /// Set by Init and invoked with no arguments after each mouse release on either image tile;
        /// it stays unset until Init runs, so Init must come before any tile click.
        /// </summary>
        private PayChannelControl.ResultEnter _clickAction;
        /// <summary>
        /// Selected option: 0 is the remark area, 1 the scan tile and 2 the QR-code tile. Up and
        /// Down clamp it to 0..2, but Active and outside code can write any integer, and
        /// InitControlColor paints every value other than 0 and 1 the same way as 2.
        /// </summary>
        public int _activeSetup;
        /// <summary>
        /// True between Active and UnActive. The MouseLeave handlers restore the selected highlight
        /// only while this is set.
        /// </summary>
        private bool _isActive;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlQrCodePayType;
        private System.Windows.Forms.Panel cashPanel;
        private System.Windows.Forms.Panel pnlScanPayType;
        private System.Windows.Forms.Panel pnlRemarkPanel;
        private System.Windows.Forms.TextBox TxtRemark;
        private System.Windows.Forms.Label lbRemark;
        private System.Windows.Forms.Label lblNotice;
        public uc_CheckPrePayType()
        {
            InitializeComponent();
            // Painting and the theme subscription wait for Load, so the control is first themed
            // with whatever _activeSetup holds when it is shown, which is 0 unless Active ran
            // earlier.
            this.Load += this.uc_CheckPayType_Load;
        }

        void uc_CheckPayType_Load(object sender, EventArgs e)
        {
            InitControlColor();
            // The control is painted once before subscribing, so it is themed even if the theme
            // never changes; Dispose removes this subscription.
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
        }
        /// <summary>
        /// 样式初始化
        /// </summary>
        private void InitStyle()
        {
            // Puts both tiles on their normal images whatever _activeSetup holds, so after
            // UnActive nothing looks selected even though the index keeps its last value.
            if (ColorService.Instance.ColorType == ColorType.blue)
            {
                this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("blue.scan1_normal.png");
                this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("blue.qrcode_normal.png");
            }
            else if (ColorService.Instance.ColorType == ColorType.orange)
            {
                this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("orange.scan1_normal.png");
                this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("orange.qrcode_normal.png");
            }
            else if (ColorService.Instance.ColorType == ColorType.green)
            {
                this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("green.scan1_normal.png");
                this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("green.qrcode_normal.png");
            }
            // The 242,242,242 grey is the unselected colour used for the remark area throughout;
            // only InitControlColor with index 0 uses NormalColor instead.
            cashPanel.BackColor = Color.FromArgb(242, 242, 242);
        }
        /// <summary>
        /// 鼠标事件
        /// </summary>
        private void InitEvent()
        {
            // Attached here rather than in the constructor, so the placeholder label starts
            // tracking the text only after Init.
            this.TxtRemark.TextChanged += TxtRemark_TextChanged;
            #region 扫码支付
            // The hover image appears only when the scan tile is not the selected option, so a
            // selected tile keeps its active image under the pointer.
            this.pnlScanPayType.MouseEnter += (sender, e) =>
            {
                if (_activeSetup != 1)
                {
                    if (ColorService.Instance.ColorType == ColorType.blue)
                    {
                        pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("blue.scan1_hover.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.orange)
                    {
                        pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("orange.scan1_hover.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.green)
                    {
                        pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("green.scan1_hover.png");
                    }
                }
            };
            // Leaving an unselected tile restores its normal image. Leaving the selected tile
            // restores the active image only while the control is active; when inactive the image
            // is left alone, and it may still be the active image set by MouseDown.
            this.pnlScanPayType.MouseLeave += (sender, e) =>
            {
                if (_activeSetup != 1)
                {
                    if (ColorService.Instance.ColorType == ColorType.blue)
                    {
                        pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("blue.scan1_normal.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.orange)
                    {
                        pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("orange.scan1_normal.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.green)
                    {
                        pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("green.scan1_normal.png");
                    }
                }
                else if (_isActive)
                {
                    if (ColorService.Instance.ColorType == ColorType.blue)
                    {
                        pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("blue.scan1_active.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.orange)
                    {
                        pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("orange.scan1_active.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.green)
                    {
                        pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("green.scan1_active.png");
                    }
                }
            };
            // Pressing always shows the active image, even on a tile that is already selected, as
            // press feedback.
            this.pnlScanPayType.MouseDown += (sender, e) =>
            {
                if (ColorService.Instance.ColorType == ColorType.blue)
                {
                    pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("blue.scan1_active.png");
                }
                else if (ColorService.Instance.ColorType == ColorType.orange)
                {
                    pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("orange.scan1_active.png");
                }
                else if (ColorService.Instance.ColorType == ColorType.green)
                {
                    pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("green.scan1_active.png");
                }
            };
            // On release an unselected tile first drops back to its normal image, then becomes the
            // selection and the callback fires. Nothing here repaints the other tile or the remark
            // area; they keep their look until InitControlColor runs again, for example through
            // Active. Example: with index 0, a release on the scan tile sets the scan normal
            // image, sets index 1 and calls the callback.
            this.pnlScanPayType.MouseUp += (sender, e) =>
            {
                if (_activeSetup != 1)
                {
                    if (ColorService.Instance.ColorType == ColorType.blue)
                    {
                        pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("blue.scan1_normal.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.orange)
                    {
                        pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("orange.scan1_normal.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.green)
                    {
                        pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("green.scan1_normal.png");
                    }
                }
                _activeSetup = 1;
                _clickAction();

            };
            #endregion
            #region 二维码
            // Same pattern as the scan tile, with 2 as this tile's index.
            this.pnlQrCodePayType.MouseEnter += (sender, e) =>
            {
                if (_activeSetup != 2)
                {
                    if (ColorService.Instance.ColorType == ColorType.blue)
                    {
                        pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("blue.qrcode_hover.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.orange)
                    {
                        pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("orange.qrcode_hover.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.green)
                    {
                        pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("green.qrcode_hover.png");
                    }
                }
            };
            this.pnlQrCodePayType.MouseLeave += (sender, e) =>
            {
                if (_activeSetup != 2)
                {
                    if (ColorService.Instance.ColorType == ColorType.blue)
                    {
                        pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("blue.qrcode_normal.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.orange)
                    {
                        pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("orange.qrcode_normal.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.green)
                    {
                        pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("green.qrcode_normal.png");
                    }
                }
                else if (_isActive)
                {
                    if (ColorService.Instance.ColorType == ColorType.blue)
                    {
                        pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("blue.qrcode_active.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.orange)
                    {
                        pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("orange.qrcode_active.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.green)
                    {
                        pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("green.qrcode_active.png");
                    }
                }
            };
            this.pnlQrCodePayType.MouseDown += (sender, e) =>
            {
                if (ColorService.Instance.ColorType == ColorType.blue)
                {
                    pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("blue.qrcode_active.png");
                }
                else if (ColorService.Instance.ColorType == ColorType.orange)
                {
                    pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("orange.qrcode_active.png");
                }
                else if (ColorService.Instance.ColorType == ColorType.green)
                {
                    pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("green.qrcode_active.png");
                }
            };
            // Release makes 2 the selection and calls the same callback as the scan tile. The
            // callback gets no arguments, so the chosen tile can only be read through Enter or
            // _activeSetup.
            this.pnlQrCodePayType.MouseUp += (sender, e) =>
            {
                if (_activeSetup != 2)
                {
                    if (ColorService.Instance.ColorType == ColorType.blue)
                    {
                        pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("blue.qrcode_normal.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.orange)
                    {
                        pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("orange.qrcode_normal.png");
                    }
                    else if (ColorService.Instance.ColorType == ColorType.green)
                    {
                        pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("green.qrcode_normal.png");
                    }
                }
                _activeSetup = 2;
                _clickAction();

            };
            #endregion

            // The remark area reacts to the pointer but never changes _activeSetup or calls the
            // callback. Entering moves keyboard focus to the remark box, so typing goes there
            // without a click.
            this.cashPanel.MouseEnter += (sender, e) =>
            {
                TxtRemark.Focus();
                if (_activeSetup != 0)
                {
                    cashPanel.BackColor = ColorService.Instance.HoverColor;
                }
            };
            // Uses the same rule as the tiles: when not selected it returns to grey, and when
            // selected it keeps the hover colour only while the control is active.
            this.cashPanel.MouseLeave += (sender, e) =>
            {
                if (_activeSetup != 0)
                {
                    cashPanel.BackColor =Color.FromArgb(242, 242, 242);
                }
                else if (_isActive)
                {
                    cashPanel.BackColor = ColorService.Instance.HoverColor;
                }
            };
            // A press highlights the area even when index 0 is already selected.
            this.cashPanel.MouseDown += (sender, e) =>
            {
                TxtRemark.Focus();
                cashPanel.BackColor = ColorService.Instance.HoverColor;
            };
            // Release reverts to grey unless the remark area is the selection, so a click here
            // alone never leaves it highlighted.
            this.cashPanel.MouseUp += (sender, e) =>
            {
                if (_activeSetup != 0)
                {
                    cashPanel.BackColor = Color.FromArgb(242, 242, 242);
                }
            };

            // pnlRemarkPanel sits 1 pixel inside cashPanel (280x82 at 1,1 within 282x84), so
            // cashPanel's BackColor shows only as a thin frame. Mouse events over the inner panel
            // go to it rather than to cashPanel, and cashPanel gets MouseLeave as the pointer
            // moves inward. These handlers repeat cashPanel's so the frame goes back to the hover
            // colour right after that leave.
            this.pnlRemarkPanel.MouseEnter += (sender, e) =>
            {
                TxtRemark.Focus();
                if (_activeSetup != 0)
                {
                    cashPanel.BackColor = ColorService.Instance.HoverColor;
                }
            };
            this.pnlRemarkPanel.MouseLeave += (sender, e) =>
            {
                if (_activeSetup != 0)
                {
                    cashPanel.BackColor = Color.FromArgb(242, 242, 242);
                }
                else if (_isActive)
                {
                    cashPanel.BackColor = ColorService.Instance.HoverColor;
                }
            };
            this.pnlRemarkPanel.MouseDown += (sender, e) =>
            {
                TxtRemark.Focus();
                cashPanel.BackColor = ColorService.Instance.HoverColor;
            };
            this.pnlRemarkPanel.MouseUp += (sender, e) =>
            {
                if (_activeSetup != 0)
                {
                    cashPanel.BackColor = Color.FromArgb(242, 242, 242);
                }
            };

            // The text box covers most of the inner panel and takes its mouse events, so it gets
            // the same handlers for the same reason.
            TxtRemark.MouseEnter += (sender, e) =>
            {
                TxtRemark.Focus();
                if (_activeSetup != 0)
                {
                    cashPanel.BackColor = ColorService.Instance.HoverColor;
                }
            };
            TxtRemark.MouseLeave += (sender, e) =>
            {
                if (_activeSetup != 0)
                {
                    cashPanel.BackColor = Color.FromArgb(242, 242, 242);
                }
                else if (_isActive)
                {
                    cashPanel.BackColor = ColorService.Instance.HoverColor;
                }
            };
            TxtRemark.MouseDown += (sender, e) =>
            {
                TxtRemark.Focus();
                cashPanel.BackColor = ColorService.Instance.HoverColor;
            };
            TxtRemark.MouseUp += (sender, e) =>
            {
                if (_activeSetup != 0)
                {
                    cashPanel.BackColor = Color.FromArgb(242, 242, 242);
                }
            };
        }

        /// <summary>
        /// The label lies over the top of the text box as a placeholder and is visible exactly when
        /// the text is empty. This runs on typing and also when UnActive clears the text.
        /// </summary>
        private void TxtRemark_TextChanged(object sender, EventArgs e)
        {
            if (TxtRemark.Text.Length > 0)
            {
                lblNotice.Visible = false;
            }
            else
            {
                lblNotice.Visible = true;
            }
        }

        /// <summary>
        /// Meant to run once. Each call stores the callback and attaches another copy of every
        /// mouse handler, so after two calls each tile release would invoke the callback twice.
        /// </summary>
        public void Init(PayChannelControl.ResultEnter clickAction)
        {
            _clickAction = clickAction;
            InitStyle();
            InitEvent();
        }

        /// <summary>
        /// Marks the control active, optionally moves the selection, repaints and returns the
        /// index. Passing -1 keeps the current index, and the default 0 selects the remark area.
        /// There is no range check: Active(5) stores 5, which paints like 2.
        /// </summary>
        public int Active(int setup = 0)
        {
            this._isActive = true;
            if (setup != -1)
            {
                _activeSetup = setup;
            }
            InitControlColor();
            return _activeSetup;
        }

        /// <summary>
        /// Clearing the text brings the placeholder back through TextChanged, and InitStyle then
        /// paints everything unselected. _activeSetup is kept, so a later Active(-1) restores the
        /// previous selection.
        /// </summary>
        public void UnActive()
        {
            this.TxtRemark.Text = "";
            this._isActive = false;
            InitStyle();
        }

        /// <summary>
        /// Moves the selection up one option, stopping at 0. From 1 it goes to 0; from 0 it drops
        /// to -1 and is clamped back to 0 before Active sees it, so -1 never reaches Active's
        /// keep-current case. Active also marks the control active.
        /// </summary>
        public int Up()
        {
            _activeSetup--;
            if (_activeSetup < 0)
                _activeSetup = 0;
            Active(_activeSetup);
            return _activeSetup;
        }

        /// <summary>
        /// Moves down one option, stopping at 2: from 2 it reaches 3 and is clamped back. A larger
        /// value set from outside also lands on 2, for example 5 becomes 6 and is then clamped.
        /// </summary>
        public int Down()
        {
            _activeSetup++;
            if (_activeSetup > 2)
                _activeSetup = 2;
            Active(_activeSetup);
            return _activeSetup;
        }

        /// <summary>
        /// Returns the current selection without repainting or calling the callback.
        /// </summary>
        public int Enter()
        {
            return _activeSetup;
        }

        /// <summary>
        /// Returns the raw text, which may be empty; UnActive clears it.
        /// </summary>
        public string getremark()
        {
            return this.TxtRemark.Text;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitControlColor()
        {
            // Paints from _activeSetup. With 0 both tiles show normal images, the remark area gets
            // NormalColor and the text box takes focus. With 1 the scan tile is active, and any
            // other value makes the QR tile active; in both of these the remark area is grey.
            if (_activeSetup == 0)
            {
                if (ColorService.Instance.ColorType == ColorType.blue)
                {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("blue.scan1_normal.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("blue.qrcode_normal.png");
                }
                else if (ColorService.Instance.ColorType == ColorType.orange)
                {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("orange.scan1_normal.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("orange.qrcode_normal.png");
                }
                else if (ColorService.Instance.ColorType == ColorType.green)
                {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("green.scan1_normal.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("green.qrcode_normal.png");
                }
                cashPanel.BackColor = ColorService.Instance.NormalColor;
                // Focus moves only for index 0, so switching to a tile leaves focus wherever it
                // was.
                TxtRemark.Focus();
            }
            else if (_activeSetup == 1)
            {
                if (ColorService.Instance.ColorType == ColorType.blue)
                {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("blue.scan1_active.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("blue.qrcode_normal.png");
                }
                else if (ColorService.Instance.ColorType == ColorType.orange)
                {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("orange.scan1_active.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("orange.qrcode_normal.png");
                }
                else if (ColorService.Instance.ColorType == ColorType.green)
                {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("green.scan1_active.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("green.qrcode_normal.png");
                }
                cashPanel.BackColor = Color.FromArgb(242, 242, 242);
            }
            else
            {
                if (ColorService.Instance.ColorType == ColorType.blue)
                {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("blue.scan1_normal.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("blue.qrcode_active.png");
                }
                else if (ColorService.Instance.ColorType == ColorType.orange)
                {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("orange.scan1_normal.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("orange.qrcode_active.png");
                }
                else if (ColorService.Instance.ColorType == ColorType.green)
                {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("green.scan1_normal.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("green.qrcode_active.png");
                }
                cashPanel.BackColor = Color.FromArgb(242, 242, 242);
            }
        }

        /// <summary>
        /// Raised by ColorService on a theme change; it repaints the current selection with that
        /// theme's images and colours.
        /// </summary>
        void Instance_OnAppColorChanged(object sender, EventArgs e)
        {
            InitControlColor();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The handler was attached to the shared ColorService instance in Load. Detaching
                // it here stops the service from holding and repainting a disposed control.
                ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fixed layout from top to bottom: the caption at y 3, the remark area at y 31
        /// and 84 high, the scan tile at y 117 and the QR tile at y 234, each tile 290x115, with
        /// 2-pixel gaps between them (31+84=115, 117+115=232). The placeholder label is added to
        /// the inner panel before the text box, which puts it above the box in z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlQrCodePayType = new System.Windows.Forms.Panel();
            this.pnlScanPayType = new System.Windows.Forms.Panel();
            this.cashPanel = new System.Windows.Forms.Panel();
            this.pnlRemarkPanel = new System.Windows.Forms.Panel();
            this.TxtRemark = new System.Windows.Forms.TextBox();
            this.lbRemark = new System.Windows.Forms.Label();
            this.lblNotice = new System.Windows.Forms.Label();
            this.cashPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlQrCodePayType
            // 
            this.pnlQrCodePayType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlQrCodePayType.Location = new System.Drawing.Point(0, 234);
            this.pnlQrCodePayType.Name = "pnlQrCodePayType";
            this.pnlQrCodePayType.Size = new System.Drawing.Size(290, 115);
            this.pnlQrCodePayType.TabIndex = 15;
            this.pnlQrCodePayType.Tag = "qrcode_{0}.jpg";
            // 
            // pnlScanPayType
            // 
            this.pnlScanPayType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlScanPayType.Location = new System.Drawing.Point(0, 117);
            this.pnlScanPayType.Name = "pnlScanPayType";
            this.pnlScanPayType.Size = new System.Drawing.Size(290, 115);
            this.pnlScanPayType.TabIndex = 14;
            this.pnlScanPayType.Tag = "scan_{0}.jpg";
            // 
            // cashPanel
            // 
            this.cashPanel.BackColor = System.Drawing.Color.White;
            this.cashPanel.Controls.Add(this.pnlRemarkPanel);
            this.cashPanel.Location = new System.Drawing.Point(4, 31);
            this.cashPanel.Name = "cashPanel";
            this.cashPanel.Size = new System.Drawing.Size(282, 84);
            this.cashPanel.TabIndex = 13;
            // 
            // pnlRemarkPanel
            // 
            this.pnlRemarkPanel.BackColor = System.Drawing.Color.White;
            this.pnlRemarkPanel.Controls.Add(this.lblNotice);
            this.pnlRemarkPanel.Controls.Add(this.TxtRemark);
            this.pnlRemarkPanel.Location = new System.Drawing.Point(1, 1);
            this.pnlRemarkPanel.Name = "cashPanel";
            this.pnlRemarkPanel.Size = new System.Drawing.Size(280, 82);
            this.pnlRemarkPanel.TabIndex = 13;

            this.lblNotice.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNotice.ForeColor = System.Drawing.Color.Gray;
            this.lblNotice.Location = new System.Drawing.Point(13, 4);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new System.Drawing.Size(150, 30);
            this.lblNotice.TabIndex = 8;
            this.lblNotice.Text = "请输入备注信息";
            this.lblNotice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.TxtRemark.BackColor = System.Drawing.Color.White;
            this.TxtRemark.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxtRemark.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtRemark.Location = new System.Drawing.Point(10, 10);
            this.TxtRemark.ForeColor = System.Drawing.Color.Gray;
            this.TxtRemark.Multiline = true;
            this.TxtRemark.Name = "TxtRemark";
            this.TxtRemark.Size = new System.Drawing.Size(270, 62);
            this.TxtRemark.TabIndex = 13;
            // 
            // lbRemark
            // 
            this.lbRemark.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lbRemark.ForeColor = System.Drawing.Color.Black;
            this.lbRemark.Location = new System.Drawing.Point(3, 3);
            this.lbRemark.Name = "lbRemark";
            this.lbRemark.Size = new System.Drawing.Size(280, 25);
            this.lbRemark.TabIndex = 16;
            this.lbRemark.Text = "添加押金收款备注：";
            // 
            // uc_CheckPrePayType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.Controls.Add(this.cashPanel);
            this.Controls.Add(this.pnlQrCodePayType);
            this.Controls.Add(this.pnlScanPayType);
            this.Controls.Add(this.lbRemark);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "uc_CheckPrePayType";
            this.Size = new System.Drawing.Size(290, 340);
            this.cashPanel.ResumeLayout(false);
            this.cashPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
