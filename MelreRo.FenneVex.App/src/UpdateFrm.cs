/*
 * Borderless update dialog that shows a pending version's notes and returns Yes or No through
 * DialogResult. On Load, InitData shows the message panel with both buttons hidden. A background
 * task then waits 300 ms and marshals back to the UI thread through InvokeAction. There it fills
 * the notes and version from the AppUpdater, swaps to the check panel and shows both buttons.
 * Dragging the top panel or the form body moves the window from the offset saved on mouse down.
 */
using MelreRo.FenneVex.App.Controls;
using MelreRo.FenneVex.App.Properties;
using MelreRo.FenneVex.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MelreRo.FenneVex.App
{
	public class UpdateFrm : Form
	{
		private const int AW_HOR_POSITIVE = 1;

		private const int AW_HOR_NEGATIVE = 2;

		private const int AW_VER_POSITIVE = 4;

		private const int AW_VER_NEGATIVE = 8;

		private const int AW_CENTER = 16;

		private const int AW_HIDE = 65536;

		private const int AW_ACTIVE = 131072;

		private const int AW_SLIDE = 262144;

		private const int AW_BLEND = 524288;

		/// <summary>
		/// Source of MainAppName, MainVersion and UpdateInfo, which InitData reads once the form
		/// loads.
		/// </summary>
		private readonly UpdateInfo.AppUpdater _autoUpdate;

		/// <summary>
		/// Cursor offset inside the pressed control, recorded on mouse down and subtracted from the
		/// screen cursor while dragging.
		/// </summary>
		private Point _mPoint;

		private System.ComponentModel.IContainer components;

		private Label lblUpdateMsg;

		private Panel pnlTop;

		private Label lblTtitle;

		private PictureBox pbClose;

		private Panel panel1;

		private TextBox textBox2;

		private Label label1;

		private RichTextBox rtbMsg;

		private Label lblUpdateVer;

		private Panel pnlFooter;

		private Label lblAppUpdateMsg;

		private Panel pnlUpdateMsg;

		private Panel pnlUpdateCheck;

		private Label btnUpdate;

		private Label btnUnUpdate;

		[DllImport("user32", EntryPoint = "AnimateWindow")]
		private static extern bool AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);

		public UpdateFrm(UpdateInfo.AppUpdater autoUpdate)
		{
			this.InitializeComponent();
			this._autoUpdate = autoUpdate;
			// InitStyle and InitEvent touch controls, so they must run after InitializeComponent
			// has created them.
			this.InitStyle();
			this.InitEvent();
		}

		private void InitStyle()
		{
			base.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			this.pnlTop.BackgroundImage = Properties.Resources.box_tbg;
			this.pbClose.BackgroundImage = Properties.Resources.btn_close_hover;
			this.pbClose.MouseEnter += delegate(object sender, EventArgs args)
			{
				PictureBox pictureBox = (PictureBox)sender;
				pictureBox.Image = Properties.Resources.btn_close_active;
			};
			this.pbClose.MouseLeave += delegate(object sender, EventArgs args)
			{
				PictureBox pictureBox = (PictureBox)sender;
				pictureBox.Image = Properties.Resources.btn_close_hover;
			};
			this.pbClose.MouseDown += delegate(object sender, MouseEventArgs args)
			{
				PictureBox pictureBox = (PictureBox)sender;
				pictureBox.Image = Properties.Resources.btn_close_active;
			};
			this.pbClose.MouseUp += delegate(object sender, MouseEventArgs args)
			{
				PictureBox pictureBox = (PictureBox)sender;
				pictureBox.Image = Properties.Resources.btn_close_hover;
			};
		}

		private void InitData()
		{
			this.SetBtnStatus(false, false);
			this.SetPanelStatus(true);
			// Each label's Tag holds the format template; the title's Tag "{0}" becomes just the
			// app name.
			this.lblTtitle.Text = string.Format(this.lblTtitle.Tag.ToString(), this._autoUpdate.MainAppName);
			this.lblAppUpdateMsg.Text = string.Format(this.lblAppUpdateMsg.Tag.ToString(), this._autoUpdate.MainAppName);
			this.lblAppUpdateMsg.Visible = false;
			System.Threading.Tasks.Task.Factory.StartNew(delegate()
			{
				// The loading message stays visible for this delay before the panels swap.
				System.Threading.Thread.Sleep(300);
				this.InvokeAction(delegate
				{
					this.rtbMsg.Text = this._autoUpdate.UpdateInfo.Trim();
					this.lblUpdateVer.Text = string.Format(this.lblUpdateVer.Tag.ToString(), this._autoUpdate.MainAppName, this._autoUpdate.MainVersion);
					this.SetBtnStatus(true, true);
					// Both panels sit at (0,32) with the same size, so visibility alone decides
					// which one shows.
					this.SetPanelStatus(false, true);
					this.lblAppUpdateMsg.Visible = true;
				});
			}).ContinueWith(delegate(System.Threading.Tasks.Task t)
			{
				// Reading Exception marks a faulted task's exception as observed; nothing else is
				// done with it.
				AggregateException exception = t.Exception;
			}, System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted).ContinueWith(delegate(System.Threading.Tasks.Task t)
			{
				t.Dispose();
			});
		}

		private void InvokeAction(Action action)
		{
			// A disposed form cannot Invoke, so the action is skipped; any exception from Invoke
			// is logged and swallowed.
			if (this != null && !this.IsDisposed)
			{
				try
				{
					this.Invoke(action);
				}
				catch (Exception ex)
				{
					LogUtil.ErrorLog(string.Empty, ex);
				}
			}
		}

		private void InitEvent()
		{
			base.Load += UpdateFrm_Load;
			this.btnUnUpdate.Click += btnUnUpdate_Click;
			this.btnUpdate.Click += btnUpdate_Click;
			this.pbClose.Click += pbClose_Click;
		}

		private void pbClose_Click(object sender, EventArgs e)
		{
			// Declining the prompt hides the window with an 800 ms animation whose flags are
			// AW_BLEND, AW_HIDE and AW_SLIDE (524288 + 65536 + 262144 = 851968). The form then
			// closes with No, while accepting closes with Yes.
			if (DialogResult.No == LFMessageBox.Show("发现新版本，是否要升级？", "在线升级", MessageBoxButtons.YesNo))
			{
				UpdateFrm.AnimateWindow(base.Handle, 800, 851968);
				base.DialogResult = DialogResult.No;
				base.Close();
				return;
			}
			base.DialogResult = DialogResult.Yes;
			base.Close();
		}

		private void UpdateFrm_Load(object sender, EventArgs e)
		{
			this.InitData();
		}

		private void btnUpdate_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Yes;
			base.Close();
		}

		private void btnUnUpdate_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.No;
			base.Close();
		}

		/// <summary>
		/// With no arguments both buttons are hidden.
		/// </summary>
		private void SetBtnStatus(bool unUpdateStatus = false, bool updateStatus = false)
		{
			this.btnUnUpdate.Visible = unUpdateStatus;
			this.btnUpdate.Visible = updateStatus;
		}

		/// <summary>
		/// Called with one argument, the check panel is hidden.
		/// </summary>
		private void SetPanelStatus(bool updateMsg = false, bool updateCheck = false)
		{
			this.pnlUpdateMsg.Visible = updateMsg;
			this.pnlUpdateCheck.Visible = updateCheck;
		}

		private void FormMouseDown(object sender, MouseEventArgs e)
		{
			this._mPoint.X = e.X;
			this._mPoint.Y = e.Y;
		}

		private void FormMouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				Point position = Control.MousePosition;
				// With an offset of (50,10) and the cursor at (500,300), the form moves to
				// (450,290), keeping the grabbed point under the cursor. pnlTop sits at (0,0), so
				// its offsets match form coordinates.
				position.Offset(-this._mPoint.X, -this._mPoint.Y);
				// Only a held left button drags; other moves are ignored.
				base.Location = position;
			}
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams createParams = base.CreateParams;
				createParams.ClassStyle = (createParams.ClassStyle | 131072);
				return createParams;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(UpdateFrm));
			this.lblUpdateMsg = new Label();
			this.pnlTop = new Panel();
			this.lblTtitle = new Label();
			this.pbClose = new PictureBox();
			this.panel1 = new Panel();
			this.textBox2 = new TextBox();
			this.label1 = new Label();
			this.rtbMsg = new RichTextBox();
			this.lblUpdateVer = new Label();
			this.pnlFooter = new Panel();
			this.btnUpdate = new Label();
			this.btnUnUpdate = new Label();
			this.lblAppUpdateMsg = new Label();
			this.pnlUpdateMsg = new Panel();
			this.pnlUpdateCheck = new Panel();
			this.pnlTop.SuspendLayout();
			((ISupportInitialize)this.pbClose).BeginInit();
			this.panel1.SuspendLayout();
			this.pnlFooter.SuspendLayout();
			this.pnlUpdateMsg.SuspendLayout();
			this.pnlUpdateCheck.SuspendLayout();
			base.SuspendLayout();
			this.lblUpdateMsg.AutoSize = true;
			this.lblUpdateMsg.Font = new Font("SimSun", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.lblUpdateMsg.Location = new Point(105, 82);
			this.lblUpdateMsg.Name = "lblUpdateMsg";
			this.lblUpdateMsg.Size = new Size(196, 14);
			this.lblUpdateMsg.TabIndex = 0;
			this.lblUpdateMsg.Tag = "您当前{0}已是最新的版本，无需更新！";
			this.lblUpdateMsg.Text = "正在为您检查更新，请稍候...";
			this.pnlTop.Controls.Add(this.lblTtitle);
			this.pnlTop.Controls.Add(this.pbClose);
			this.pnlTop.Controls.Add(this.panel1);
			this.pnlTop.Dock = DockStyle.Top;
			this.pnlTop.Location = new Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new Size(401, 27);
			this.pnlTop.TabIndex = 11;
			this.pnlTop.MouseDown += FormMouseDown;
			this.pnlTop.MouseMove += FormMouseMove;
			this.lblTtitle.BackColor = Color.Transparent;
			this.lblTtitle.ForeColor = Color.White;
			this.lblTtitle.Location = new Point(9, 6);
			this.lblTtitle.Name = "lblTtitle";
			this.lblTtitle.Size = new Size(109, 17);
			this.lblTtitle.TabIndex = 9;
			this.lblTtitle.Tag = "{0}";
			this.lblTtitle.Text = "商家助手";
			this.pbClose.Dock = DockStyle.Right;
			this.pbClose.Location = new Point(374, 0);
			this.pbClose.Name = "pbClose";
			this.pbClose.Size = new Size(27, 27);
			this.pbClose.TabIndex = 8;
			this.pbClose.TabStop = false;
			this.panel1.Controls.Add(this.textBox2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Location = new Point(8, 39);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(401, 187);
			this.panel1.TabIndex = 7;
			this.textBox2.Location = new Point(22, 24);
			this.textBox2.Multiline = true;
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new Size(344, 152);
			this.textBox2.TabIndex = 5;
			this.textBox2.Text = "1.更新某班是的范德萨范德萨发的水电费等是否是否都是是对方是否对司法所";
			this.label1.AutoSize = true;
			this.label1.Location = new Point(23, 3);
			this.label1.Name = "label1";
			this.label1.Size = new Size(171, 17);
			this.label1.TabIndex = 4;
			this.label1.Tag = "发现新版本-{0}{1}";
			this.label1.Text = "发现新版本-{0}{1}                 ";
			this.rtbMsg.BackColor = Color.WhiteSmoke;
			this.rtbMsg.BorderStyle = BorderStyle.None;
			this.rtbMsg.Location = new Point(25, 31);
			this.rtbMsg.Name = "rtbMsg";
			this.rtbMsg.ReadOnly = true;
			this.rtbMsg.Size = new Size(349, 126);
			this.rtbMsg.TabIndex = 5;
			this.rtbMsg.Text = "";
			this.lblUpdateVer.AutoSize = true;
			this.lblUpdateVer.Location = new Point(23, 9);
			this.lblUpdateVer.Name = "lblUpdateVer";
			this.lblUpdateVer.Size = new Size(171, 17);
			this.lblUpdateVer.TabIndex = 4;
			this.lblUpdateVer.Tag = "发现新版本-{0}{1}";
			this.lblUpdateVer.Text = "发现新版本-{0}{1}                 ";
			this.pnlFooter.BackColor = Color.WhiteSmoke;
			this.pnlFooter.Controls.Add(this.btnUpdate);
			this.pnlFooter.Controls.Add(this.btnUnUpdate);
			this.pnlFooter.Controls.Add(this.lblAppUpdateMsg);
			this.pnlFooter.Dock = DockStyle.Bottom;
			this.pnlFooter.Location = new Point(0, 202);
			this.pnlFooter.Name = "pnlFooter";
			this.pnlFooter.Size = new Size(401, 48);
			this.pnlFooter.TabIndex = 12;
			this.btnUpdate.BackColor = Color.FromArgb(52, 162, 32);
			this.btnUpdate.Cursor = Cursors.Hand;
			this.btnUpdate.ForeColor = Color.White;
			this.btnUpdate.Location = new Point(306, 13);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new Size(71, 23);
			this.btnUpdate.TabIndex = 12;
			this.btnUpdate.Text = "立即更新";
			this.btnUpdate.TextAlign = ContentAlignment.MiddleCenter;
			this.btnUpdate.Visible = false;
			this.btnUnUpdate.BackColor = Color.FromArgb(52, 162, 32);
			this.btnUnUpdate.Cursor = Cursors.Hand;
			this.btnUnUpdate.ForeColor = Color.White;
			this.btnUnUpdate.Location = new Point(219, 13);
			this.btnUnUpdate.Name = "btnUnUpdate";
			this.btnUnUpdate.Size = new Size(71, 23);
			this.btnUnUpdate.TabIndex = 11;
			this.btnUnUpdate.Text = "暂不升级";
			this.btnUnUpdate.TextAlign = ContentAlignment.MiddleCenter;
			this.btnUnUpdate.Visible = false;
			this.lblAppUpdateMsg.AutoSize = true;
			this.lblAppUpdateMsg.Location = new Point(27, 16);
			this.lblAppUpdateMsg.Name = "lblAppUpdateMsg";
			this.lblAppUpdateMsg.Size = new Size(109, 17);
			this.lblAppUpdateMsg.TabIndex = 4;
			this.lblAppUpdateMsg.Tag = "{0}-在线升级";
			this.lblAppUpdateMsg.Text = "商家助手-在线升级";
			this.lblAppUpdateMsg.Visible = false;
			this.pnlUpdateMsg.Controls.Add(this.lblUpdateMsg);
			this.pnlUpdateMsg.Location = new Point(0, 32);
			this.pnlUpdateMsg.Name = "pnlUpdateMsg";
			this.pnlUpdateMsg.Size = new Size(401, 167);
			this.pnlUpdateMsg.TabIndex = 14;
			this.pnlUpdateCheck.Controls.Add(this.rtbMsg);
			this.pnlUpdateCheck.Controls.Add(this.lblUpdateVer);
			this.pnlUpdateCheck.Location = new Point(0, 32);
			this.pnlUpdateCheck.Name = "pnlUpdateCheck";
			this.pnlUpdateCheck.Size = new Size(401, 167);
			this.pnlUpdateCheck.TabIndex = 13;
			base.AutoScaleDimensions = new SizeF(7f, 17f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			base.ClientSize = new Size(401, 250);
			base.Controls.Add(this.pnlTop);
			base.Controls.Add(this.pnlFooter);
			base.Controls.Add(this.pnlUpdateMsg);
			base.Controls.Add(this.pnlUpdateCheck);
			base.DoubleBuffered = true;
			this.Font = new Font("Microsoft YaHei", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.Margin = new Padding(3, 4, 3, 4);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "UpdateFrm";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "在线升级";
			base.MouseDown += FormMouseDown;
			base.MouseMove += FormMouseMove;
			this.pnlTop.ResumeLayout(false);
			((ISupportInitialize)this.pbClose).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.pnlFooter.ResumeLayout(false);
			this.pnlFooter.PerformLayout();
			this.pnlUpdateMsg.ResumeLayout(false);
			this.pnlUpdateMsg.PerformLayout();
			this.pnlUpdateCheck.ResumeLayout(false);
			this.pnlUpdateCheck.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
