namespace MelreRo.FenneVex.App
{
    partial class MainFrm
    {
        /// <summary>
        /// 创建 MainFrm.cs 中声明的控件：顶部标题栏（程序名、版本、用户和六个按钮），左侧导航栏（底部为程序信息），
        /// 其余为插件窗体的容器；微商店二维码、联系客服等小面板默认隐藏。按钮的 Tag 为图片名模式，{0} 取 normal/hover/active。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.plTitle = new System.Windows.Forms.Panel();
            this.plNavigate = new System.Windows.Forms.Panel();
            this.plContent = new System.Windows.Forms.Panel();
            this.plUserContainer = new System.Windows.Forms.Panel();
            this.plProgramInfo = new System.Windows.Forms.Panel();
            this.pnlWSDContent = new System.Windows.Forms.Panel();
            this.pnlAboutContainer = new System.Windows.Forms.Panel();
            this.pnlContactService = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.PictureBox();
            this.btnSet = new System.Windows.Forms.PictureBox();
            this.btnMin = new System.Windows.Forms.PictureBox();
            this.btnFix = new System.Windows.Forms.PictureBox();
            this.btnColor = new System.Windows.Forms.PictureBox();
            this.btnMsg = new System.Windows.Forms.PictureBox();
            this.pbUser = new System.Windows.Forms.PictureBox();
            this.pbTip = new System.Windows.Forms.PictureBox();
            this.lblApplicationName = new System.Windows.Forms.Label();
            this.lblWelcome = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblFeedback = new System.Windows.Forms.Label();
            this.lblWSD = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblWSDQRcode = new System.Windows.Forms.Label();
            this.lblWSDClose = new System.Windows.Forms.Label();
            this.lblCheckUpdate = new System.Windows.Forms.Label();
            this.lbContactService = new System.Windows.Forms.Label();
            this.lbContactTel = new System.Windows.Forms.Label();
            this.lbContactQQ = new System.Windows.Forms.Label();
            this.lbContactClose = new System.Windows.Forms.Label();
            this.lbRemoteAssistance = new System.Windows.Forms.Label();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmsNotifyIconMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiNOpenMainForm = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNShowMiniForm = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNHideMiniForm = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNExit = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsLoginOut = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_UpdatePwd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Logout = new System.Windows.Forms.ToolStripMenuItem();
            this.plTitle.SuspendLayout();
            this.plUserContainer.SuspendLayout();
            this.plNavigate.SuspendLayout();
            this.plProgramInfo.SuspendLayout();
            this.pnlAboutContainer.SuspendLayout();
            this.pnlWSDContent.SuspendLayout();
            this.pnlContactService.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMsg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTip)).BeginInit();
            this.cmsNotifyIconMenu.SuspendLayout();
            this.cmsLoginOut.SuspendLayout();
            this.SuspendLayout();
            // 
            // plTitle
            // 
            this.plTitle.BackColor = System.Drawing.Color.White;
            this.plTitle.Controls.Add(this.lblApplicationName);
            this.plTitle.Controls.Add(this.lblVersion);
            this.plTitle.Controls.Add(this.plUserContainer);
            this.plTitle.Controls.Add(this.btnMsg);
            this.plTitle.Controls.Add(this.btnColor);
            this.plTitle.Controls.Add(this.btnSet);
            this.plTitle.Controls.Add(this.btnFix);
            this.plTitle.Controls.Add(this.btnMin);
            this.plTitle.Controls.Add(this.btnClose);
            this.plTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.plTitle.Location = new System.Drawing.Point(0, 0);
            this.plTitle.Name = "plTitle";
            this.plTitle.Size = new System.Drawing.Size(1000, 40);
            this.plTitle.TabIndex = 0;
            // 
            // lblApplicationName
            // 
            this.lblApplicationName.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblApplicationName.ForeColor = System.Drawing.Color.FromArgb(49, 54, 42);
            this.lblApplicationName.Location = new System.Drawing.Point(12, 0);
            this.lblApplicationName.Name = "lblApplicationName";
            this.lblApplicationName.Size = new System.Drawing.Size(400, 40);
            this.lblApplicationName.TabIndex = 0;
            this.lblApplicationName.Text = "商家助手";
            this.lblApplicationName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVersion
            // 
            this.lblVersion.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(49, 54, 42);
            this.lblVersion.Location = new System.Drawing.Point(420, 0);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(170, 40);
            this.lblVersion.TabIndex = 0;
            this.lblVersion.Text = "";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // plUserContainer
            // 
            this.plUserContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.plUserContainer.Controls.Add(this.pbUser);
            this.plUserContainer.Controls.Add(this.lblWelcome);
            this.plUserContainer.Controls.Add(this.lblUser);
            this.plUserContainer.Location = new System.Drawing.Point(590, 0);
            this.plUserContainer.Name = "plUserContainer";
            this.plUserContainer.Size = new System.Drawing.Size(200, 40);
            this.plUserContainer.TabIndex = 1;
            // 
            // pbUser
            // 
            this.pbUser.Location = new System.Drawing.Point(4, 8);
            this.pbUser.Name = "pbUser";
            this.pbUser.Size = new System.Drawing.Size(24, 24);
            this.pbUser.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbUser.TabIndex = 0;
            this.pbUser.TabStop = false;
            // 
            // lblWelcome
            // 
            this.lblWelcome.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblWelcome.ForeColor = System.Drawing.Color.FromArgb(49, 54, 42);
            this.lblWelcome.Location = new System.Drawing.Point(30, 0);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(56, 40);
            this.lblWelcome.TabIndex = 0;
            this.lblWelcome.Text = "欢迎您：";
            this.lblWelcome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUser
            // 
            this.lblUser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUser.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblUser.ForeColor = System.Drawing.Color.FromArgb(49, 54, 42);
            this.lblUser.Location = new System.Drawing.Point(86, 0);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(114, 40);
            this.lblUser.TabIndex = 1;
            this.lblUser.Text = "";
            this.lblUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Location = new System.Drawing.Point(966, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(30, 30);
            this.btnClose.TabIndex = 2;
            this.btnClose.TabStop = false;
            this.btnClose.Tag = "icon_close_{0}.png";
            // 
            // btnMin
            // 
            this.btnMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnMin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMin.Location = new System.Drawing.Point(932, 5);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(30, 30);
            this.btnMin.TabIndex = 3;
            this.btnMin.TabStop = false;
            this.btnMin.Tag = "icon_min_{0}.png";
            // 
            // btnFix
            // 
            this.btnFix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFix.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnFix.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFix.Location = new System.Drawing.Point(898, 5);
            this.btnFix.Name = "btnFix";
            this.btnFix.Size = new System.Drawing.Size(30, 30);
            this.btnFix.TabIndex = 4;
            this.btnFix.TabStop = false;
            this.btnFix.Tag = "icon_unfix_{0}.png";
            // 
            // btnSet
            // 
            this.btnSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSet.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSet.Location = new System.Drawing.Point(864, 5);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(30, 30);
            this.btnSet.TabIndex = 5;
            this.btnSet.TabStop = false;
            this.btnSet.Tag = "icon_set_{0}.png";
            // 
            // btnColor
            // 
            this.btnColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnColor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnColor.Location = new System.Drawing.Point(830, 5);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(30, 30);
            this.btnColor.TabIndex = 6;
            this.btnColor.TabStop = false;
            this.btnColor.Tag = "icon_color_{0}.png";
            // 
            // btnMsg
            // 
            this.btnMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMsg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnMsg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMsg.Location = new System.Drawing.Point(796, 5);
            this.btnMsg.Name = "btnMsg";
            this.btnMsg.Size = new System.Drawing.Size(30, 30);
            this.btnMsg.TabIndex = 7;
            this.btnMsg.TabStop = false;
            this.btnMsg.Tag = "icon_msg_{0}.png";
            // 
            // plNavigate
            // 
            this.plNavigate.BackColor = System.Drawing.Color.FromArgb(40, 46, 29);
            this.plNavigate.Controls.Add(this.pbTip);
            this.plNavigate.Controls.Add(this.plProgramInfo);
            this.plNavigate.Dock = System.Windows.Forms.DockStyle.Left;
            this.plNavigate.Location = new System.Drawing.Point(0, 40);
            this.plNavigate.Name = "plNavigate";
            this.plNavigate.Size = new System.Drawing.Size(112, 560);
            this.plNavigate.TabIndex = 1;
            // 
            // pbTip
            // 
            this.pbTip.Location = new System.Drawing.Point(0, 444);
            this.pbTip.Name = "pbTip";
            this.pbTip.Size = new System.Drawing.Size(112, 40);
            this.pbTip.TabIndex = 1;
            this.pbTip.TabStop = false;
            this.pbTip.Visible = false;
            // 
            // plProgramInfo
            // 
            this.plProgramInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.plProgramInfo.Controls.Add(this.lblWSD);
            this.plProgramInfo.Controls.Add(this.pnlAboutContainer);
            this.plProgramInfo.Location = new System.Drawing.Point(0, 484);
            this.plProgramInfo.Name = "plProgramInfo";
            this.plProgramInfo.Size = new System.Drawing.Size(112, 76);
            this.plProgramInfo.TabIndex = 0;
            // 
            // lblWSD
            // 
            this.lblWSD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblWSD.Location = new System.Drawing.Point(0, 0);
            this.lblWSD.Name = "lblWSD";
            this.lblWSD.Size = new System.Drawing.Size(112, 64);
            this.lblWSD.TabIndex = 1;
            this.lblWSD.Visible = false;
            this.lblWSD.Click += new System.EventHandler(this.lblWSD_Click);
            // 
            // pnlAboutContainer
            // 
            this.pnlAboutContainer.Controls.Add(this.lblFeedback);
            this.pnlAboutContainer.Controls.Add(this.lblCheckUpdate);
            this.pnlAboutContainer.Controls.Add(this.lbContactService);
            this.pnlAboutContainer.Controls.Add(this.lbRemoteAssistance);
            this.pnlAboutContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlAboutContainer.Name = "pnlAboutContainer";
            this.pnlAboutContainer.Size = new System.Drawing.Size(112, 76);
            this.pnlAboutContainer.TabIndex = 0;
            // 
            // lblFeedback
            // 
            this.lblFeedback.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFeedback.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblFeedback.ForeColor = System.Drawing.Color.White;
            this.lblFeedback.Location = new System.Drawing.Point(0, 0);
            this.lblFeedback.Name = "lblFeedback";
            this.lblFeedback.Size = new System.Drawing.Size(112, 19);
            this.lblFeedback.TabIndex = 0;
            this.lblFeedback.Text = "问题反馈";
            this.lblFeedback.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCheckUpdate
            // 
            this.lblCheckUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCheckUpdate.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblCheckUpdate.ForeColor = System.Drawing.Color.White;
            this.lblCheckUpdate.Location = new System.Drawing.Point(0, 19);
            this.lblCheckUpdate.Name = "lblCheckUpdate";
            this.lblCheckUpdate.Size = new System.Drawing.Size(112, 19);
            this.lblCheckUpdate.TabIndex = 1;
            this.lblCheckUpdate.Text = "检查更新";
            this.lblCheckUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbContactService
            // 
            this.lbContactService.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbContactService.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lbContactService.ForeColor = System.Drawing.Color.White;
            this.lbContactService.Location = new System.Drawing.Point(0, 38);
            this.lbContactService.Name = "lbContactService";
            this.lbContactService.Size = new System.Drawing.Size(112, 19);
            this.lbContactService.TabIndex = 2;
            this.lbContactService.Text = "联系客服";
            this.lbContactService.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbRemoteAssistance
            // 
            this.lbRemoteAssistance.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbRemoteAssistance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lbRemoteAssistance.ForeColor = System.Drawing.Color.White;
            this.lbRemoteAssistance.Location = new System.Drawing.Point(0, 57);
            this.lbRemoteAssistance.Name = "lbRemoteAssistance";
            this.lbRemoteAssistance.Size = new System.Drawing.Size(112, 19);
            this.lbRemoteAssistance.TabIndex = 3;
            this.lbRemoteAssistance.Text = "远程协助";
            this.lbRemoteAssistance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // plContent
            // 
            this.plContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plContent.Location = new System.Drawing.Point(112, 40);
            this.plContent.Name = "plContent";
            this.plContent.Size = new System.Drawing.Size(888, 560);
            this.plContent.TabIndex = 2;
            // 
            // pnlWSDContent
            // 
            this.pnlWSDContent.BackColor = System.Drawing.Color.White;
            this.pnlWSDContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlWSDContent.Controls.Add(this.label1);
            this.pnlWSDContent.Controls.Add(this.lblWSDQRcode);
            this.pnlWSDContent.Location = new System.Drawing.Point(112, 374);
            this.pnlWSDContent.Name = "pnlWSDContent";
            this.pnlWSDContent.Size = new System.Drawing.Size(170, 186);
            this.pnlWSDContent.TabIndex = 3;
            this.pnlWSDContent.Visible = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(49, 54, 42);
            this.label1.Location = new System.Drawing.Point(0, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(168, 22);
            this.label1.TabIndex = 0;
            this.label1.Text = "微信扫一扫，进入微商店";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWSDQRcode
            // 
            this.lblWSDQRcode.Location = new System.Drawing.Point(9, 28);
            this.lblWSDQRcode.Name = "lblWSDQRcode";
            this.lblWSDQRcode.Size = new System.Drawing.Size(150, 150);
            this.lblWSDQRcode.TabIndex = 1;
            // 
            // lblWSDClose
            // 
            this.lblWSDClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblWSDClose.Location = new System.Drawing.Point(274, 366);
            this.lblWSDClose.Name = "lblWSDClose";
            this.lblWSDClose.Size = new System.Drawing.Size(16, 16);
            this.lblWSDClose.TabIndex = 4;
            this.lblWSDClose.Visible = false;
            this.lblWSDClose.Click += new System.EventHandler(this.lblWSDClose_Click);
            // 
            // pnlContactService
            // 
            this.pnlContactService.BackColor = System.Drawing.Color.White;
            this.pnlContactService.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlContactService.Controls.Add(this.lbContactTel);
            this.pnlContactService.Controls.Add(this.lbContactQQ);
            this.pnlContactService.Location = new System.Drawing.Point(-4, 474);
            this.pnlContactService.Name = "pnlContactService";
            this.pnlContactService.Size = new System.Drawing.Size(136, 86);
            this.pnlContactService.TabIndex = 5;
            this.pnlContactService.Visible = false;
            // 
            // lbContactTel
            // 
            this.lbContactTel.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lbContactTel.ForeColor = System.Drawing.Color.FromArgb(49, 54, 42);
            this.lbContactTel.Location = new System.Drawing.Point(8, 14);
            this.lbContactTel.Name = "lbContactTel";
            this.lbContactTel.Size = new System.Drawing.Size(124, 24);
            this.lbContactTel.TabIndex = 0;
            this.lbContactTel.Text = "";
            this.lbContactTel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbContactQQ
            // 
            this.lbContactQQ.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lbContactQQ.ForeColor = System.Drawing.Color.FromArgb(49, 54, 42);
            this.lbContactQQ.Location = new System.Drawing.Point(8, 46);
            this.lbContactQQ.Name = "lbContactQQ";
            this.lbContactQQ.Size = new System.Drawing.Size(124, 24);
            this.lbContactQQ.TabIndex = 1;
            this.lbContactQQ.Text = "";
            this.lbContactQQ.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbContactClose
            // 
            this.lbContactClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbContactClose.Location = new System.Drawing.Point(126, 465);
            this.lbContactClose.Name = "lbContactClose";
            this.lbContactClose.Size = new System.Drawing.Size(16, 16);
            this.lbContactClose.TabIndex = 6;
            this.lbContactClose.Visible = false;
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.cmsNotifyIconMenu;
            this.notifyIcon.Icon = this.Icon;
            this.notifyIcon.Text = "商家助手";
            this.notifyIcon.Visible = true;
            // 
            // cmsNotifyIconMenu
            // 
            this.cmsNotifyIconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNOpenMainForm,
            this.tsmiNShowMiniForm,
            this.tsmiNHideMiniForm,
            this.tsmiNAbout,
            this.tsmiNExit});
            this.cmsNotifyIconMenu.Name = "cmsNotifyIconMenu";
            this.cmsNotifyIconMenu.Size = new System.Drawing.Size(137, 114);
            // 
            // tsmiNOpenMainForm
            // 
            this.tsmiNOpenMainForm.Name = "tsmiNOpenMainForm";
            this.tsmiNOpenMainForm.Size = new System.Drawing.Size(136, 22);
            this.tsmiNOpenMainForm.Text = "打开主界面";
            // 
            // tsmiNShowMiniForm
            // 
            this.tsmiNShowMiniForm.Name = "tsmiNShowMiniForm";
            this.tsmiNShowMiniForm.Size = new System.Drawing.Size(136, 22);
            this.tsmiNShowMiniForm.Text = "显示悬浮窗";
            // 
            // tsmiNHideMiniForm
            // 
            this.tsmiNHideMiniForm.Name = "tsmiNHideMiniForm";
            this.tsmiNHideMiniForm.Size = new System.Drawing.Size(136, 22);
            this.tsmiNHideMiniForm.Text = "隐藏悬浮窗";
            // 
            // tsmiNAbout
            // 
            this.tsmiNAbout.Name = "tsmiNAbout";
            this.tsmiNAbout.Size = new System.Drawing.Size(136, 22);
            this.tsmiNAbout.Text = "关于";
            // 
            // tsmiNExit
            // 
            this.tsmiNExit.Name = "tsmiNExit";
            this.tsmiNExit.Size = new System.Drawing.Size(136, 22);
            this.tsmiNExit.Text = "退出";
            // 
            // cmsLoginOut
            // 
            this.cmsLoginOut.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_UpdatePwd,
            this.toolStripMenuItem_Logout});
            this.cmsLoginOut.Name = "cmsLoginOut";
            this.cmsLoginOut.Size = new System.Drawing.Size(125, 48);
            // 
            // toolStripMenuItem_UpdatePwd
            // 
            this.toolStripMenuItem_UpdatePwd.Name = "toolStripMenuItem_UpdatePwd";
            this.toolStripMenuItem_UpdatePwd.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItem_UpdatePwd.Text = "修改密码";
            // 
            // toolStripMenuItem_Logout
            // 
            this.toolStripMenuItem_Logout.Name = "toolStripMenuItem_Logout";
            this.toolStripMenuItem_Logout.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItem_Logout.Text = "重新登录";
            // 
            // MainFrm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.lbContactClose);
            this.Controls.Add(this.pnlContactService);
            this.Controls.Add(this.lblWSDClose);
            this.Controls.Add(this.pnlWSDContent);
            this.Controls.Add(this.plContent);
            this.Controls.Add(this.plNavigate);
            this.Controls.Add(this.plTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.IsMdiContainer = true;
            this.Name = "MainFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商家助手";
            this.plTitle.ResumeLayout(false);
            this.plUserContainer.ResumeLayout(false);
            this.plNavigate.ResumeLayout(false);
            this.plProgramInfo.ResumeLayout(false);
            this.pnlAboutContainer.ResumeLayout(false);
            this.pnlWSDContent.ResumeLayout(false);
            this.pnlContactService.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMsg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTip)).EndInit();
            this.cmsNotifyIconMenu.ResumeLayout(false);
            this.cmsLoginOut.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
