using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;

using MelreRo.FenneVex.App.Common;

namespace MelreRo.FenneVex.App
{
    public partial class SettingFrm : Form
    {
        /// <summary>
        /// Builds all three settings pages in one container; only the program page starts visible,
        /// and layout is suspended until every control is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.plTitle = new System.Windows.Forms.Panel();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.lblApplicationName = new System.Windows.Forms.Label();
            this.plContentContainer = new System.Windows.Forms.Panel();
            this.pnlContentPrograme = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rbPayActionCash3 = new System.Windows.Forms.RadioButton();
            this.rbPayActionQrCode2 = new System.Windows.Forms.RadioButton();
            this.rbPayActionCamera1 = new System.Windows.Forms.RadioButton();
            this.rbPayActionDefault0 = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.gbFixedQRCodePaymentSet = new System.Windows.Forms.GroupBox();
            this.plFixeQRCodeSet_child = new System.Windows.Forms.Panel();
            this.ckbFiexdQRCode_ShowInfor = new System.Windows.Forms.CheckBox();
            this.ckbOpenRecvieFixedQRCodePushMsg = new System.Windows.Forms.CheckBox();
            this.labFiexdQRCodeVoucherInfo = new System.Windows.Forms.Label();
            this.ckbPlayFiexdQRCodeVoice = new System.Windows.Forms.CheckBox();
            this.ckbFiexdQRCodeVoucher_Shop = new System.Windows.Forms.CheckBox();
            this.ckbFiexdQRCodeVoucher_Customer = new System.Windows.Forms.CheckBox();
            this.ckbFiexdQRCodeVoucher_UserDefined = new System.Windows.Forms.CheckBox();
            this.txtFiexdQRCodeVoucher_CustomerTitle = new System.Windows.Forms.TextBox();
            this.radioLongTouchNo = new System.Windows.Forms.RadioButton();
            this.radioLongTouchYes = new System.Windows.Forms.RadioButton();
            this.label41 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioDiscountNo = new System.Windows.Forms.RadioButton();
            this.radioDiscountYes = new System.Windows.Forms.RadioButton();
            this.label39 = new System.Windows.Forms.Label();
            this.groupSettlementNotify = new System.Windows.Forms.GroupBox();
            this.radioSettlementNotifyNo1 = new System.Windows.Forms.RadioButton();
            this.radioSettlementNotifyNo = new System.Windows.Forms.RadioButton();
            this.radioSettlementNotifyYes = new System.Windows.Forms.RadioButton();
            this.label19 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.groupSingleVoucher = new System.Windows.Forms.GroupBox();
            this.txtAddGoodsKey = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.ccbAutoGoodNo = new System.Windows.Forms.CheckBox();
            this.label44 = new System.Windows.Forms.Label();
            this.lblSyncGoods = new System.Windows.Forms.Label();
            this.cbSingleVoucherQuick = new System.Windows.Forms.CheckBox();
            this.radioSingleVoucherNo = new System.Windows.Forms.RadioButton();
            this.radioSingleVoucherYes = new System.Windows.Forms.RadioButton();
            this.label22 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.groupProxy = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtProxyPort = new System.Windows.Forms.TextBox();
            this.txtProxyAddress = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupService = new System.Windows.Forms.GroupBox();
            this.lbxCheckIntnetConnStatue = new MelreRo.FenneVex.App.Controls.LabelBorderEx();
            this.cbServer = new System.Windows.Forms.ComboBox();
            this.label35 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.lblDz2 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtLfSecKey = new System.Windows.Forms.TextBox();
            this.txtLfKey = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.lblDz1 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtSecKey = new System.Windows.Forms.TextBox();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.cbTimeOut = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.groupWindowShow = new System.Windows.Forms.GroupBox();
            this.cbIsAutoStart = new System.Windows.Forms.CheckBox();
            this.cbIsAnotherScreen = new System.Windows.Forms.CheckBox();
            this.cbIsSuperficialForm = new System.Windows.Forms.CheckBox();
            this.txtQuickKey = new System.Windows.Forms.TextBox();
            this.cbIsTopMost = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cbIsStartMin = new System.Windows.Forms.CheckBox();
            this.lblPayCompAction = new System.Windows.Forms.Label();
            this.nsPayCompAction = new System.Windows.Forms.NumericUpDown();
            this.lblPayCompActionUnit = new System.Windows.Forms.Label();
            this.cbautoupdate = new System.Windows.Forms.CheckBox();
            this.pnlContentScreenShot = new System.Windows.Forms.Panel();
            this.groupFormHanle = new System.Windows.Forms.GroupBox();
            this.lblHanleMsg = new System.Windows.Forms.Label();
            this.lblGetMoneyFromHanle = new System.Windows.Forms.Label();
            this.lblGetTextFromHanle = new System.Windows.Forms.Label();
            this.lblGetMoneyHanle = new System.Windows.Forms.Label();
            this.lblGetTextHanle = new System.Windows.Forms.Label();
            this.txtFormHanleMoney = new System.Windows.Forms.TextBox();
            this.txtFormHanleText = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.groupScreenShot = new System.Windows.Forms.GroupBox();
            this.pnlScreenShot = new System.Windows.Forms.Panel();
            this.lblGetScreenPoint = new System.Windows.Forms.Label();
            this.piclScreenDistinguishResultImage = new System.Windows.Forms.PictureBox();
            this.label48 = new System.Windows.Forms.Label();
            this.txtTestGetScreenPointTest = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbFontLibType = new System.Windows.Forms.ComboBox();
            this.txtXYWH = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbbIdentifying = new System.Windows.Forms.CheckBox();
            this.label42 = new System.Windows.Forms.Label();
            this.lblTaskEdit = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.txtPayCompleteTaskList = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtMemberPayKey = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.groupSerialPort = new System.Windows.Forms.GroupBox();
            this.groupUToU = new System.Windows.Forms.GroupBox();
            this.label34 = new System.Windows.Forms.Label();
            this.linkVirtualSoft = new System.Windows.Forms.LinkLabel();
            this.lblTestCash = new System.Windows.Forms.Label();
            this.lblTestChange = new System.Windows.Forms.Label();
            this.lblTestTotal = new System.Windows.Forms.Label();
            this.lblTestPrice = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.cmbCustomScreenBaudRate = new System.Windows.Forms.ComboBox();
            this.cmbCustomScreenBaudRate1 = new System.Windows.Forms.ComboBox();
            this.cmbCustomScreenPort = new System.Windows.Forms.ComboBox();
            this.cmbCustomScreenPort1 = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.chkUseCustomScreen = new System.Windows.Forms.CheckBox();
            this.chkUseCustomScreen1 = new System.Windows.Forms.CheckBox();
            this.lblReadTest = new System.Windows.Forms.Label();
            this.cmbReadPort = new System.Windows.Forms.ComboBox();
            this.cmbUToUPort = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.cmbReceivePort = new System.Windows.Forms.ComboBox();
            this.lblScanSerialPorts = new System.Windows.Forms.Label();
            this.lblRefreshPorts = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.groupIntelligent = new System.Windows.Forms.GroupBox();
            this.pnlIntelligent = new System.Windows.Forms.Panel();
            this.proname = new System.Windows.Forms.Label();
            this.cbproname = new System.Windows.Forms.ComboBox();
            this.lblRefreshProc = new System.Windows.Forms.Label();
            this.lblprotip = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.cmbDistinguishMode = new System.Windows.Forms.ComboBox();
            this.txtScreenBossKey = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.pnlContentPrint = new System.Windows.Forms.Panel();
            this.groupPrintPageSet = new System.Windows.Forms.GroupBox();
            this.cmbPaperWidthAllSet = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.lblPrintLine2 = new System.Windows.Forms.Label();
            this.lblPrintLine1 = new System.Windows.Forms.Label();
            this.cbPrintLineNum = new System.Windows.Forms.ComboBox();
            this.cbPrintLine = new System.Windows.Forms.CheckBox();
            this.pbNoticeImg = new System.Windows.Forms.PictureBox();
            this.cbNoticeImg = new System.Windows.Forms.CheckBox();
            this.txtNotice = new System.Windows.Forms.TextBox();
            this.cbNotice = new System.Windows.Forms.CheckBox();
            this.cbLogo = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkIsMemberCustomer = new System.Windows.Forms.CheckBox();
            this.chkIsMemberShoper = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.txtShoper = new System.Windows.Forms.TextBox();
            this.txtCustomer = new System.Windows.Forms.TextBox();
            this.cbBarcode = new System.Windows.Forms.CheckBox();
            this.cmbBarcode = new System.Windows.Forms.ComboBox();
            this.cbShopName = new System.Windows.Forms.CheckBox();
            this.txtPrintHeader = new System.Windows.Forms.TextBox();
            this.cbPrintHeader = new System.Windows.Forms.CheckBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txtQuickPrintLastCashKey = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.cbCustomer = new System.Windows.Forms.CheckBox();
            this.cbShoper = new System.Windows.Forms.CheckBox();
            this.cbCode = new System.Windows.Forms.CheckBox();
            this.groupPrinterSet = new System.Windows.Forms.GroupBox();
            this.lblPrinterConf = new System.Windows.Forms.Label();
            this.lblPrintTestTip = new System.Windows.Forms.Label();
            this.lblPrintTest = new System.Windows.Forms.Label();
            this.cbPrinter = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.plContentTitle = new System.Windows.Forms.Panel();
            this.lblTabPrint = new MelreRo.FenneVex.App.Common.LabelEx();
            this.lblTabPrintNotify = new System.Windows.Forms.Label();
            this.lblTabScreenShot = new MelreRo.FenneVex.App.Common.LabelEx();
            this.lblTabScreenShotNotify = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblTabProgram = new MelreRo.FenneVex.App.Common.LabelEx();
            this.lblTabProgrameNotify = new System.Windows.Forms.Label();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.lblCancel = new System.Windows.Forms.Label();
            this.lblSave = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.txtjiesuan = new System.Windows.Forms.TextBox();
            this.txtReceivablesKey = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.ckOcrMoneyCorrectDecimalPoint = new System.Windows.Forms.CheckBox();
            this.cbOcrMoneyDecimalPointLength = new System.Windows.Forms.ComboBox();
            this.label58 = new System.Windows.Forms.Label();
            this.likLookOCRHadelIamge = new System.Windows.Forms.LinkLabel();
            this.labFontName = new System.Windows.Forms.Label();
            this.cbPrintFontName = new System.Windows.Forms.ComboBox();
            this.plTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            this.plContentContainer.SuspendLayout();
            this.pnlContentPrograme.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gbFixedQRCodePaymentSet.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupSettlementNotify.SuspendLayout();
            this.groupSingleVoucher.SuspendLayout();
            this.groupProxy.SuspendLayout();
            this.groupService.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupWindowShow.SuspendLayout();
            this.plFixeQRCodeSet_child.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nsPayCompAction)).BeginInit();
            this.pnlContentScreenShot.SuspendLayout();
            this.groupFormHanle.SuspendLayout();
            this.groupScreenShot.SuspendLayout();
            this.pnlScreenShot.SuspendLayout();
            this.groupSerialPort.SuspendLayout();
            this.groupUToU.SuspendLayout();
            this.groupIntelligent.SuspendLayout();
            this.pnlIntelligent.SuspendLayout();
            this.pnlContentPrint.SuspendLayout();
            this.groupPrintPageSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbNoticeImg)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupPrinterSet.SuspendLayout();
            this.plContentTitle.SuspendLayout();
            this.lblTabPrint.SuspendLayout();
            this.lblTabScreenShot.SuspendLayout();
            this.lblTabProgram.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // plTitle
            // 
            this.plTitle.Controls.Add(this.pbClose);
            this.plTitle.Controls.Add(this.lblApplicationName);
            this.plTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.plTitle.Location = new System.Drawing.Point(0, 0);
            this.plTitle.Name = "plTitle";
            this.plTitle.Size = new System.Drawing.Size(450, 40);
            this.plTitle.TabIndex = 3;
            // 
            // pbClose
            // 
            this.pbClose.BackColor = System.Drawing.Color.Transparent;
            this.pbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbClose.Location = new System.Drawing.Point(410, 0);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(40, 40);
            this.pbClose.TabIndex = 2;
            this.pbClose.TabStop = false;
            this.pbClose.Tag = "btn_close_{0}.png";
            // 
            // lblApplicationName
            // 
            this.lblApplicationName.AutoSize = true;
            this.lblApplicationName.BackColor = System.Drawing.Color.Transparent;
            this.lblApplicationName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblApplicationName.ForeColor = System.Drawing.Color.White;
            this.lblApplicationName.Location = new System.Drawing.Point(8, 8);
            this.lblApplicationName.Name = "lblApplicationName";
            this.lblApplicationName.Size = new System.Drawing.Size(74, 22);
            this.lblApplicationName.TabIndex = 1;
            this.lblApplicationName.Text = "参数设置";
            // 
            // plContentContainer
            // 
            this.plContentContainer.Controls.Add(this.pnlContentPrint);
            this.plContentContainer.Controls.Add(this.pnlContentPrograme);
            this.plContentContainer.Controls.Add(this.pnlContentScreenShot);
            this.plContentContainer.Controls.Add(this.plContentTitle);
            this.plContentContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plContentContainer.Location = new System.Drawing.Point(0, 40);
            this.plContentContainer.Name = "plContentContainer";
            this.plContentContainer.Size = new System.Drawing.Size(450, 501);
            this.plContentContainer.TabIndex = 4;
            // 
            // pnlContentPrograme
            // 
            this.pnlContentPrograme.AutoScroll = true;
            this.pnlContentPrograme.Controls.Add(this.groupBox4);
            this.pnlContentPrograme.Controls.Add(this.groupBox3);
            this.pnlContentPrograme.Controls.Add(this.gbFixedQRCodePaymentSet);
            this.pnlContentPrograme.Controls.Add(this.groupBox2);
            this.pnlContentPrograme.Controls.Add(this.groupSettlementNotify);
            this.pnlContentPrograme.Controls.Add(this.groupSingleVoucher);
            this.pnlContentPrograme.Controls.Add(this.groupProxy);
            this.pnlContentPrograme.Controls.Add(this.groupService);
            this.pnlContentPrograme.Controls.Add(this.groupWindowShow);
            this.pnlContentPrograme.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContentPrograme.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlContentPrograme.Location = new System.Drawing.Point(0, 38);
            this.pnlContentPrograme.Name = "pnlContentPrograme";
            this.pnlContentPrograme.Size = new System.Drawing.Size(450, 1000);
            this.pnlContentPrograme.TabIndex = 7;
            this.pnlContentPrograme.Tag = "1";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.rbPayActionCash3);
            this.groupBox4.Controls.Add(this.rbPayActionQrCode2);
            this.groupBox4.Controls.Add(this.rbPayActionCamera1);
            this.groupBox4.Controls.Add(this.rbPayActionDefault0);
            this.groupBox4.Location = new System.Drawing.Point(8, 126);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(417, 67);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "主界面默认支付方式设置";
            // 
            // rbPayActionCash3
            // 
            this.rbPayActionCash3.AutoSize = true;
            this.rbPayActionCash3.Location = new System.Drawing.Point(278, 28);
            this.rbPayActionCash3.Name = "rbPayActionCash3";
            this.rbPayActionCash3.Size = new System.Drawing.Size(50, 21);
            this.rbPayActionCash3.TabIndex = 4;
            this.rbPayActionCash3.Tag = "ActionToCash";
            this.rbPayActionCash3.Text = "现金";
            this.rbPayActionCash3.UseVisualStyleBackColor = true;
            // 
            // rbPayActionQrCode2
            // 
            this.rbPayActionQrCode2.AutoSize = true;
            this.rbPayActionQrCode2.Location = new System.Drawing.Point(197, 28);
            this.rbPayActionQrCode2.Name = "rbPayActionQrCode2";
            this.rbPayActionQrCode2.Size = new System.Drawing.Size(62, 21);
            this.rbPayActionQrCode2.TabIndex = 3;
            this.rbPayActionQrCode2.Tag = "ActionToQrCode";
            this.rbPayActionQrCode2.Text = "二维码";
            this.rbPayActionQrCode2.UseVisualStyleBackColor = true;
            // 
            // rbPayActionCamera1
            // 
            this.rbPayActionCamera1.AutoSize = true;
            this.rbPayActionCamera1.Location = new System.Drawing.Point(120, 28);
            this.rbPayActionCamera1.Name = "rbPayActionCamera1";
            this.rbPayActionCamera1.Size = new System.Drawing.Size(62, 21);
            this.rbPayActionCamera1.TabIndex = 2;
            this.rbPayActionCamera1.Tag = "ActionToCamera";
            this.rbPayActionCamera1.Text = "扫一扫";
            this.rbPayActionCamera1.UseVisualStyleBackColor = true;
            // 
            // rbPayActionDefault0
            // 
            this.rbPayActionDefault0.AutoSize = true;
            this.rbPayActionDefault0.Checked = true;
            this.rbPayActionDefault0.Location = new System.Drawing.Point(32, 28);
            this.rbPayActionDefault0.Name = "rbPayActionDefault0";
            this.rbPayActionDefault0.Size = new System.Drawing.Size(74, 21);
            this.rbPayActionDefault0.TabIndex = 1;
            this.rbPayActionDefault0.TabStop = true;
            this.rbPayActionDefault0.Tag = "ActionToDefault";
            this.rbPayActionDefault0.Text = "手动选择";
            this.rbPayActionDefault0.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioLongTouchNo);
            this.groupBox3.Controls.Add(this.radioLongTouchYes);
            this.groupBox3.Controls.Add(this.label41);
            this.groupBox3.Location = new System.Drawing.Point(10, 770);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(412, 58);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "触屏设置";
            // 
            // gbFixedQRCodePaymentSet
            // 
            this.gbFixedQRCodePaymentSet.BackColor = System.Drawing.Color.White;
            this.gbFixedQRCodePaymentSet.Controls.Add(this.plFixeQRCodeSet_child);
            this.gbFixedQRCodePaymentSet.Controls.Add(this.labFiexdQRCodeVoucherInfo);
            this.gbFixedQRCodePaymentSet.Controls.Add(this.ckbOpenRecvieFixedQRCodePushMsg);
            this.gbFixedQRCodePaymentSet.Location = new System.Drawing.Point(10, 835);
            this.gbFixedQRCodePaymentSet.Name = "gbFixedQRCodePaymentSet";
            this.gbFixedQRCodePaymentSet.Size = new System.Drawing.Size(412, 135);
            this.gbFixedQRCodePaymentSet.TabIndex = 8;
            this.gbFixedQRCodePaymentSet.TabStop = false;
            this.gbFixedQRCodePaymentSet.Text = "固码推送设置";
            // 
            // plFixeQRCodeSet_child
            // 
            this.plFixeQRCodeSet_child.BackColor = System.Drawing.Color.Transparent;
            this.plFixeQRCodeSet_child.Controls.Add(this.ckbFiexdQRCode_ShowInfor);
            this.plFixeQRCodeSet_child.Controls.Add(this.ckbPlayFiexdQRCodeVoice);
            this.plFixeQRCodeSet_child.Controls.Add(this.txtFiexdQRCodeVoucher_CustomerTitle);
            this.plFixeQRCodeSet_child.Controls.Add(this.ckbFiexdQRCodeVoucher_Shop);
            this.plFixeQRCodeSet_child.Controls.Add(this.ckbFiexdQRCodeVoucher_UserDefined);
            this.plFixeQRCodeSet_child.Controls.Add(this.ckbFiexdQRCodeVoucher_Customer);
            this.plFixeQRCodeSet_child.Location = new System.Drawing.Point(28, 51);
            this.plFixeQRCodeSet_child.Name = "plFixeQRCodeSet_child";
            this.plFixeQRCodeSet_child.Size = new System.Drawing.Size(370, 71);
            this.plFixeQRCodeSet_child.TabIndex = 7;
            // 
            // ckbPlayFiexdQRCodeVoice
            // 
            this.ckbPlayFiexdQRCodeVoice.AutoSize = true;
            this.ckbPlayFiexdQRCodeVoice.Location = new System.Drawing.Point(10, 9);
            this.ckbPlayFiexdQRCodeVoice.Name = "ckbPlayFiexdQRCodeVoice";
            this.ckbPlayFiexdQRCodeVoice.Size = new System.Drawing.Size(96, 16);
            this.ckbPlayFiexdQRCodeVoice.TabIndex = 2;
            this.ckbPlayFiexdQRCodeVoice.Text = "开启声音提醒";
            this.ckbPlayFiexdQRCodeVoice.UseVisualStyleBackColor = true;
            // 
            // txtFiexdQRCodeVoucher_CustomerTitle
            // 
            this.txtFiexdQRCodeVoucher_CustomerTitle.ForeColor = System.Drawing.Color.Gray;
            this.txtFiexdQRCodeVoucher_CustomerTitle.Location = new System.Drawing.Point(263, 38);
            this.txtFiexdQRCodeVoucher_CustomerTitle.MaxLength = 20;
            this.txtFiexdQRCodeVoucher_CustomerTitle.Name = "txtFiexdQRCodeVoucher_CustomerTitle";
            this.txtFiexdQRCodeVoucher_CustomerTitle.Size = new System.Drawing.Size(90, 21);
            this.txtFiexdQRCodeVoucher_CustomerTitle.TabIndex = 6;
            this.txtFiexdQRCodeVoucher_CustomerTitle.Text = "自定义联";
            this.txtFiexdQRCodeVoucher_CustomerTitle.Enter += new System.EventHandler(this.txtFiexdQRCodeVoucher_CustomerTitle_Enter);
            this.txtFiexdQRCodeVoucher_CustomerTitle.Leave += new System.EventHandler(this.txtFiexdQRCodeVoucher_CustomerTitle_Leave);
            // 
            // ckbFiexdQRCodeVoucher_Shop
            // 
            this.ckbFiexdQRCodeVoucher_Shop.AutoSize = true;
            this.ckbFiexdQRCodeVoucher_Shop.Location = new System.Drawing.Point(10, 40);
            this.ckbFiexdQRCodeVoucher_Shop.Name = "ckbFiexdQRCodeVoucher_Shop";
            this.ckbFiexdQRCodeVoucher_Shop.Size = new System.Drawing.Size(84, 16);
            this.ckbFiexdQRCodeVoucher_Shop.TabIndex = 3;
            this.ckbFiexdQRCodeVoucher_Shop.Text = "打印商户联";
            this.ckbFiexdQRCodeVoucher_Shop.UseVisualStyleBackColor = true;
            // 
            // ckbFiexdQRCodeVoucher_UserDefined
            // 
            this.ckbFiexdQRCodeVoucher_UserDefined.AutoSize = true;
            this.ckbFiexdQRCodeVoucher_UserDefined.Location = new System.Drawing.Point(213, 40);
            this.ckbFiexdQRCodeVoucher_UserDefined.Name = "ckbFiexdQRCodeVoucher_UserDefined";
            this.ckbFiexdQRCodeVoucher_UserDefined.Size = new System.Drawing.Size(48, 16);
            this.ckbFiexdQRCodeVoucher_UserDefined.TabIndex = 5;
            this.ckbFiexdQRCodeVoucher_UserDefined.Text = "打印";
            this.ckbFiexdQRCodeVoucher_UserDefined.UseVisualStyleBackColor = true;
            this.ckbFiexdQRCodeVoucher_UserDefined.CheckedChanged += new System.EventHandler(this.ckbFiexdQRCodeVoucher_UserDefined_CheckedChanged);
            // 
            // ckbFiexdQRCodeVoucher_Customer
            // 
            this.ckbFiexdQRCodeVoucher_Customer.AutoSize = true;
            this.ckbFiexdQRCodeVoucher_Customer.Location = new System.Drawing.Point(113, 40);
            this.ckbFiexdQRCodeVoucher_Customer.Name = "ckbFiexdQRCodeVoucher_Customer";
            this.ckbFiexdQRCodeVoucher_Customer.Size = new System.Drawing.Size(84, 16);
            this.ckbFiexdQRCodeVoucher_Customer.TabIndex = 4;
            this.ckbFiexdQRCodeVoucher_Customer.Text = "打印顾客联";
            this.ckbFiexdQRCodeVoucher_Customer.UseVisualStyleBackColor = true;
            // 
            // labFiexdQRCodeVoucherInfo
            // 
            this.labFiexdQRCodeVoucherInfo.AutoSize = true;
            this.labFiexdQRCodeVoucherInfo.ForeColor = System.Drawing.Color.Gray;
            this.labFiexdQRCodeVoucherInfo.Location = new System.Drawing.Point(185, 29);
            this.labFiexdQRCodeVoucherInfo.Name = "labFiexdQRCodeVoucherInfo";
            this.labFiexdQRCodeVoucherInfo.Size = new System.Drawing.Size(191, 12);
            this.labFiexdQRCodeVoucherInfo.TabIndex = 1;
            this.labFiexdQRCodeVoucherInfo.Text = "接收当前终端key的固定二维码订单";
            // 
            // ckbOpenRecvieFixedQRCodePushMsg
            // 
            this.ckbOpenRecvieFixedQRCodePushMsg.AutoSize = true;
            this.ckbOpenRecvieFixedQRCodePushMsg.Location = new System.Drawing.Point(20, 29);
            this.ckbOpenRecvieFixedQRCodePushMsg.Name = "ckbOpenRecvieFixedQRCodePushMsg";
            this.ckbOpenRecvieFixedQRCodePushMsg.Size = new System.Drawing.Size(156, 16);
            this.ckbOpenRecvieFixedQRCodePushMsg.TabIndex = 0;
            this.ckbOpenRecvieFixedQRCodePushMsg.Text = "开启接收固定二维码订单";
            this.ckbOpenRecvieFixedQRCodePushMsg.UseVisualStyleBackColor = true;
            this.ckbOpenRecvieFixedQRCodePushMsg.CheckedChanged += new System.EventHandler(this.ckbOpenRecvieFixedQRCodePushMsg_CheckedChanged);
            // 
            // ckbFiexdQRCode_ShowInfor
            // 
            this.ckbFiexdQRCode_ShowInfor.AutoSize = true;
            this.ckbFiexdQRCode_ShowInfor.Location = new System.Drawing.Point(113, 9);
            this.ckbFiexdQRCode_ShowInfor.Name = "ckbFiexdQRCode_ShowInfor";
            this.ckbFiexdQRCode_ShowInfor.Size = new System.Drawing.Size(108, 16);
            this.ckbFiexdQRCode_ShowInfor.TabIndex = 7;
            this.ckbFiexdQRCode_ShowInfor.Text = "右下角弹框提醒";
            this.ckbFiexdQRCode_ShowInfor.UseVisualStyleBackColor = true;
            // 
            // radioLongTouchNo
            // 
            this.radioLongTouchNo.AutoSize = true;
            this.radioLongTouchNo.Checked = true;
            this.radioLongTouchNo.Location = new System.Drawing.Point(224, 21);
            this.radioLongTouchNo.Name = "radioLongTouchNo";
            this.radioLongTouchNo.Size = new System.Drawing.Size(38, 21);
            this.radioLongTouchNo.TabIndex = 2;
            this.radioLongTouchNo.TabStop = true;
            this.radioLongTouchNo.Text = "否";
            this.radioLongTouchNo.UseVisualStyleBackColor = true;
            // 
            // radioLongTouchYes
            // 
            this.radioLongTouchYes.AutoSize = true;
            this.radioLongTouchYes.Location = new System.Drawing.Point(180, 21);
            this.radioLongTouchYes.Name = "radioLongTouchYes";
            this.radioLongTouchYes.Size = new System.Drawing.Size(38, 21);
            this.radioLongTouchYes.TabIndex = 1;
            this.radioLongTouchYes.Text = "是";
            this.radioLongTouchYes.UseVisualStyleBackColor = true;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(16, 22);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(164, 17);
            this.label41.TabIndex = 0;
            this.label41.Text = "是否开启触屏长按唤起功能：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioDiscountNo);
            this.groupBox2.Controls.Add(this.radioDiscountYes);
            this.groupBox2.Controls.Add(this.label39);
            this.groupBox2.Location = new System.Drawing.Point(10, 606);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(412, 58);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "商家活动优惠";
            // 
            // radioDiscountNo
            // 
            this.radioDiscountNo.AutoSize = true;
            this.radioDiscountNo.Checked = true;
            this.radioDiscountNo.Location = new System.Drawing.Point(224, 21);
            this.radioDiscountNo.Name = "radioDiscountNo";
            this.radioDiscountNo.Size = new System.Drawing.Size(38, 21);
            this.radioDiscountNo.TabIndex = 2;
            this.radioDiscountNo.TabStop = true;
            this.radioDiscountNo.Text = "否";
            this.radioDiscountNo.UseVisualStyleBackColor = true;
            // 
            // radioDiscountYes
            // 
            this.radioDiscountYes.AutoSize = true;
            this.radioDiscountYes.Location = new System.Drawing.Point(180, 21);
            this.radioDiscountYes.Name = "radioDiscountYes";
            this.radioDiscountYes.Size = new System.Drawing.Size(38, 21);
            this.radioDiscountYes.TabIndex = 1;
            this.radioDiscountYes.Text = "是";
            this.radioDiscountYes.UseVisualStyleBackColor = true;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(16, 23);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(140, 17);
            this.label39.TabIndex = 0;
            this.label39.Text = "是否开启商家活动优惠：";
            // 
            // groupSettlementNotify
            // 
            this.groupSettlementNotify.Controls.Add(this.radioSettlementNotifyNo1);
            this.groupSettlementNotify.Controls.Add(this.radioSettlementNotifyNo);
            this.groupSettlementNotify.Controls.Add(this.radioSettlementNotifyYes);
            this.groupSettlementNotify.Controls.Add(this.label19);
            this.groupSettlementNotify.Controls.Add(this.label17);
            this.groupSettlementNotify.Location = new System.Drawing.Point(10, 520);
            this.groupSettlementNotify.Name = "groupSettlementNotify";
            this.groupSettlementNotify.Size = new System.Drawing.Size(412, 79);
            this.groupSettlementNotify.TabIndex = 5;
            this.groupSettlementNotify.TabStop = false;
            this.groupSettlementNotify.Text = "结算提醒设置";
            // 
            // radioSettlementNotifyNo1
            // 
            this.radioSettlementNotifyNo1.AutoSize = true;
            this.radioSettlementNotifyNo1.Checked = true;
            this.radioSettlementNotifyNo1.Location = new System.Drawing.Point(262, 21);
            this.radioSettlementNotifyNo1.Name = "radioSettlementNotifyNo1";
            this.radioSettlementNotifyNo1.Size = new System.Drawing.Size(146, 21);
            this.radioSettlementNotifyNo1.TabIndex = 2;
            this.radioSettlementNotifyNo1.TabStop = true;
            this.radioSettlementNotifyNo1.Text = "不提醒，计入下次结算";
            this.radioSettlementNotifyNo1.UseVisualStyleBackColor = true;
            // 
            // radioSettlementNotifyNo
            // 
            this.radioSettlementNotifyNo.AutoSize = true;
            this.radioSettlementNotifyNo.Checked = true;
            this.radioSettlementNotifyNo.Location = new System.Drawing.Point(126, 21);
            this.radioSettlementNotifyNo.Name = "radioSettlementNotifyNo";
            this.radioSettlementNotifyNo.Size = new System.Drawing.Size(134, 21);
            this.radioSettlementNotifyNo.TabIndex = 2;
            this.radioSettlementNotifyNo.TabStop = true;
            this.radioSettlementNotifyNo.Text = "不提醒，生成结算单";
            this.radioSettlementNotifyNo.UseVisualStyleBackColor = true;
            // 
            // radioSettlementNotifyYes
            // 
            this.radioSettlementNotifyYes.AutoSize = true;
            this.radioSettlementNotifyYes.Location = new System.Drawing.Point(88, 21);
            this.radioSettlementNotifyYes.Name = "radioSettlementNotifyYes";
            this.radioSettlementNotifyYes.Size = new System.Drawing.Size(38, 21);
            this.radioSettlementNotifyYes.TabIndex = 1;
            this.radioSettlementNotifyYes.Text = "是";
            this.radioSettlementNotifyYes.UseVisualStyleBackColor = true;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(5, 50);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(404, 17);
            this.label19.TabIndex = 3;
            this.label19.Text = "选否则不再弹窗提醒，未结算的数据将生成在结算记录界面，可以手动打印";
            this.label19.Visible = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(16, 23);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(68, 17);
            this.label17.TabIndex = 0;
            this.label17.Text = "是否开启：";
            // 
            // groupSingleVoucher
            // 
            this.groupSingleVoucher.Controls.Add(this.txtAddGoodsKey);
            this.groupSingleVoucher.Controls.Add(this.label46);
            this.groupSingleVoucher.Controls.Add(this.label45);
            this.groupSingleVoucher.Controls.Add(this.ccbAutoGoodNo);
            this.groupSingleVoucher.Controls.Add(this.label44);
            this.groupSingleVoucher.Controls.Add(this.lblSyncGoods);
            this.groupSingleVoucher.Controls.Add(this.cbSingleVoucherQuick);
            this.groupSingleVoucher.Controls.Add(this.radioSingleVoucherNo);
            this.groupSingleVoucher.Controls.Add(this.radioSingleVoucherYes);
            this.groupSingleVoucher.Controls.Add(this.label22);
            this.groupSingleVoucher.Controls.Add(this.label43);
            this.groupSingleVoucher.Location = new System.Drawing.Point(10, 671);
            this.groupSingleVoucher.Name = "groupSingleVoucher";
            this.groupSingleVoucher.Size = new System.Drawing.Size(412, 97);
            this.groupSingleVoucher.TabIndex = 4;
            this.groupSingleVoucher.TabStop = false;
            this.groupSingleVoucher.Text = "快速核销单品";
            // 
            // txtAddGoodsKey
            // 
            this.txtAddGoodsKey.Location = new System.Drawing.Point(121, 50);
            this.txtAddGoodsKey.Name = "txtAddGoodsKey";
            this.txtAddGoodsKey.ReadOnly = true;
            this.txtAddGoodsKey.Size = new System.Drawing.Size(137, 23);
            this.txtAddGoodsKey.TabIndex = 13;
            this.txtAddGoodsKey.Text = "Alt + Z";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(16, 55);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(104, 17);
            this.label46.TabIndex = 11;
            this.label46.Text = "增加单品快捷键：";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label45.Location = new System.Drawing.Point(209, 44);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(200, 17);
            this.label45.TabIndex = 10;
            this.label45.Text = "收银系统在扫描商品时自动读取商品";
            this.label45.Visible = false;
            // 
            // ccbAutoGoodNo
            // 
            this.ccbAutoGoodNo.AutoSize = true;
            this.ccbAutoGoodNo.Checked = true;
            this.ccbAutoGoodNo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccbAutoGoodNo.Location = new System.Drawing.Point(123, 43);
            this.ccbAutoGoodNo.Name = "ccbAutoGoodNo";
            this.ccbAutoGoodNo.Size = new System.Drawing.Size(87, 21);
            this.ccbAutoGoodNo.TabIndex = 9;
            this.ccbAutoGoodNo.Text = "识别商品码";
            this.ccbAutoGoodNo.UseVisualStyleBackColor = true;
            this.ccbAutoGoodNo.Visible = false;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(16, 46);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(104, 17);
            this.label44.TabIndex = 8;
            this.label44.Text = "智能识别商品码：";
            this.label44.Visible = false;
            // 
            // lblSyncGoods
            // 
            this.lblSyncGoods.AutoSize = true;
            this.lblSyncGoods.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSyncGoods.Location = new System.Drawing.Point(314, 21);
            this.lblSyncGoods.Name = "lblSyncGoods";
            this.lblSyncGoods.Size = new System.Drawing.Size(80, 17);
            this.lblSyncGoods.TabIndex = 7;
            this.lblSyncGoods.Text = "同步单品数据";
            // 
            // cbSingleVoucherQuick
            // 
            this.cbSingleVoucherQuick.AutoSize = true;
            this.cbSingleVoucherQuick.Location = new System.Drawing.Point(211, 19);
            this.cbSingleVoucherQuick.Name = "cbSingleVoucherQuick";
            this.cbSingleVoucherQuick.Size = new System.Drawing.Size(99, 21);
            this.cbSingleVoucherQuick.TabIndex = 5;
            this.cbSingleVoucherQuick.Text = "开启快速核销";
            this.cbSingleVoucherQuick.UseVisualStyleBackColor = true;
            this.cbSingleVoucherQuick.Visible = false;
            // 
            // radioSingleVoucherNo
            // 
            this.radioSingleVoucherNo.AutoSize = true;
            this.radioSingleVoucherNo.Checked = true;
            this.radioSingleVoucherNo.Location = new System.Drawing.Point(163, 19);
            this.radioSingleVoucherNo.Name = "radioSingleVoucherNo";
            this.radioSingleVoucherNo.Size = new System.Drawing.Size(38, 21);
            this.radioSingleVoucherNo.TabIndex = 2;
            this.radioSingleVoucherNo.TabStop = true;
            this.radioSingleVoucherNo.Text = "否";
            this.radioSingleVoucherNo.UseVisualStyleBackColor = true;
            // 
            // radioSingleVoucherYes
            // 
            this.radioSingleVoucherYes.AutoSize = true;
            this.radioSingleVoucherYes.Location = new System.Drawing.Point(119, 19);
            this.radioSingleVoucherYes.Name = "radioSingleVoucherYes";
            this.radioSingleVoucherYes.Size = new System.Drawing.Size(38, 21);
            this.radioSingleVoucherYes.TabIndex = 1;
            this.radioSingleVoucherYes.Text = "是";
            this.radioSingleVoucherYes.UseVisualStyleBackColor = true;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(16, 21);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(104, 17);
            this.label22.TabIndex = 0;
            this.label22.Text = "开启单品券核销：";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(16, 34);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(112, 17);
            this.label43.TabIndex = 6;
            this.label43.Text = "(当前支持微信单品)";
            this.label43.Visible = false;
            // 
            // groupProxy
            // 
            this.groupProxy.Controls.Add(this.label23);
            this.groupProxy.Controls.Add(this.txtProxyPort);
            this.groupProxy.Controls.Add(this.txtProxyAddress);
            this.groupProxy.Controls.Add(this.label6);
            this.groupProxy.Controls.Add(this.label5);
            this.groupProxy.Location = new System.Drawing.Point(10, 442);
            this.groupProxy.Name = "groupProxy";
            this.groupProxy.Size = new System.Drawing.Size(412, 70);
            this.groupProxy.TabIndex = 3;
            this.groupProxy.TabStop = false;
            this.groupProxy.Text = "代理设置";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.ForeColor = System.Drawing.Color.Red;
            this.label23.Location = new System.Drawing.Point(22, 50);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(200, 17);
            this.label23.TabIndex = 4;
            this.label23.Text = "备注：代理设置保存后下次启动生效";
            // 
            // txtProxyPort
            // 
            this.txtProxyPort.Location = new System.Drawing.Point(312, 22);
            this.txtProxyPort.Name = "txtProxyPort";
            this.txtProxyPort.Size = new System.Drawing.Size(52, 23);
            this.txtProxyPort.TabIndex = 3;
            this.txtProxyPort.TextChanged += new System.EventHandler(this.txtProxyPort_TextChanged);
            // 
            // txtProxyAddress
            // 
            this.txtProxyAddress.Location = new System.Drawing.Point(119, 22);
            this.txtProxyAddress.Name = "txtProxyAddress";
            this.txtProxyAddress.Size = new System.Drawing.Size(147, 23);
            this.txtProxyAddress.TabIndex = 2;
            this.txtProxyAddress.Leave += new System.EventHandler(this.txtProxyAddress_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(272, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 17);
            this.label6.TabIndex = 1;
            this.label6.Text = "端口:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 25);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(95, 17);
            this.label5.TabIndex = 0;
            this.label5.Text = "代理服务器地址:";
            // 
            // groupService
            // 
            this.groupService.Controls.Add(this.lbxCheckIntnetConnStatue);
            this.groupService.Controls.Add(this.cbServer);
            this.groupService.Controls.Add(this.label35);
            this.groupService.Controls.Add(this.groupBox6);
            this.groupService.Controls.Add(this.groupBox5);
            this.groupService.Controls.Add(this.label12);
            this.groupService.Controls.Add(this.cbTimeOut);
            this.groupService.Controls.Add(this.label11);
            this.groupService.Location = new System.Drawing.Point(10, 201);
            this.groupService.Name = "groupService";
            this.groupService.Size = new System.Drawing.Size(412, 235);
            this.groupService.TabIndex = 1;
            this.groupService.TabStop = false;
            this.groupService.Text = "服务端";
            // 
            // lbxCheckIntnetConnStatue
            // 
            this.lbxCheckIntnetConnStatue.BackColor = System.Drawing.Color.Transparent;
            this.lbxCheckIntnetConnStatue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbxCheckIntnetConnStatue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(170)))), ((int)(((byte)(36)))));
            this.lbxCheckIntnetConnStatue.Location = new System.Drawing.Point(238, 20);
            this.lbxCheckIntnetConnStatue.Name = "lbxCheckIntnetConnStatue";
            this.lbxCheckIntnetConnStatue.Padding = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.lbxCheckIntnetConnStatue.PaintBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(170)))), ((int)(((byte)(36)))));
            this.lbxCheckIntnetConnStatue.PaintForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(170)))), ((int)(((byte)(36)))));
            this.lbxCheckIntnetConnStatue.PaintRectangle = new System.Drawing.Rectangle(0, 0, 59, 21);
            this.lbxCheckIntnetConnStatue.PaintSize = new System.Drawing.Size(61, 23);
            this.lbxCheckIntnetConnStatue.PaintText = null;
            this.lbxCheckIntnetConnStatue.Size = new System.Drawing.Size(61, 23);
            this.lbxCheckIntnetConnStatue.TabIndex = 26;
            this.lbxCheckIntnetConnStatue.Text = "检查网络";
            this.lbxCheckIntnetConnStatue.WordPaddingLeft = 5;
            this.lbxCheckIntnetConnStatue.WordPaddingTop = 5;
            // 
            // cbServer
            // 
            this.cbServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbServer.FormattingEnabled = true;
            this.cbServer.Items.AddRange(new object[] {
            "主选服务器",
            "备选服务器1",
            "备选服务器2"});
            this.cbServer.Location = new System.Drawing.Point(66, 19);
            this.cbServer.Name = "cbServer";
            this.cbServer.Size = new System.Drawing.Size(163, 25);
            this.cbServer.TabIndex = 25;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.ForeColor = System.Drawing.Color.Black;
            this.label35.Location = new System.Drawing.Point(12, 25);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(56, 17);
            this.label35.TabIndex = 24;
            this.label35.Text = "服务器：";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.lblDz2);
            this.groupBox6.Controls.Add(this.label18);
            this.groupBox6.Controls.Add(this.txtLfSecKey);
            this.groupBox6.Controls.Add(this.txtLfKey);
            this.groupBox6.Controls.Add(this.label9);
            this.groupBox6.Controls.Add(this.label16);
            this.groupBox6.Location = new System.Drawing.Point(15, 135);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(388, 90);
            this.groupBox6.TabIndex = 23;
            this.groupBox6.TabStop = false;
            // 
            // lblDz2
            // 
            this.lblDz2.AutoSize = true;
            this.lblDz2.ForeColor = System.Drawing.Color.Red;
            this.lblDz2.Location = new System.Drawing.Point(228, 54);
            this.lblDz2.Name = "lblDz2";
            this.lblDz2.Size = new System.Drawing.Size(92, 17);
            this.lblDz2.TabIndex = 9;
            this.lblDz2.Text = "店长登录可修改";
            this.lblDz2.Visible = false;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(228, 14);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(150, 38);
            this.label18.TabIndex = 6;
            this.label18.Text = "请您登录云端查看，勿随意修改";
            // 
            // txtLfSecKey
            // 
            this.txtLfSecKey.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtLfSecKey.Location = new System.Drawing.Point(84, 51);
            this.txtLfSecKey.Name = "txtLfSecKey";
            this.txtLfSecKey.Size = new System.Drawing.Size(137, 23);
            this.txtLfSecKey.TabIndex = 10;
            // 
            // txtLfKey
            // 
            this.txtLfKey.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtLfKey.Location = new System.Drawing.Point(84, 14);
            this.txtLfKey.Name = "txtLfKey";
            this.txtLfKey.Size = new System.Drawing.Size(137, 23);
            this.txtLfKey.TabIndex = 9;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label9.Location = new System.Drawing.Point(3, 54);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(89, 17);
            this.label9.TabIndex = 1;
            this.label9.Text = "商家加密Key：";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label16.Location = new System.Drawing.Point(3, 17);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(65, 17);
            this.label16.TabIndex = 0;
            this.label16.Text = "商家Key：";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.lblDz1);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.txtSecKey);
            this.groupBox5.Controls.Add(this.txtKey);
            this.groupBox5.Controls.Add(this.label14);
            this.groupBox5.Controls.Add(this.label15);
            this.groupBox5.Location = new System.Drawing.Point(15, 45);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(388, 84);
            this.groupBox5.TabIndex = 22;
            this.groupBox5.TabStop = false;
            // 
            // lblDz1
            // 
            this.lblDz1.AutoSize = true;
            this.lblDz1.ForeColor = System.Drawing.Color.Red;
            this.lblDz1.Location = new System.Drawing.Point(228, 54);
            this.lblDz1.Name = "lblDz1";
            this.lblDz1.Size = new System.Drawing.Size(92, 17);
            this.lblDz1.TabIndex = 9;
            this.lblDz1.Text = "店长登录可修改";
            this.lblDz1.Visible = false;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(227, 13);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(151, 38);
            this.label10.TabIndex = 5;
            this.label10.Text = "请您登录云端查看，勿随意修改";
            // 
            // txtSecKey
            // 
            this.txtSecKey.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtSecKey.Location = new System.Drawing.Point(84, 51);
            this.txtSecKey.Name = "txtSecKey";
            this.txtSecKey.Size = new System.Drawing.Size(137, 23);
            this.txtSecKey.TabIndex = 8;
            // 
            // txtKey
            // 
            this.txtKey.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtKey.Location = new System.Drawing.Point(84, 13);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(137, 23);
            this.txtKey.TabIndex = 7;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label14.Location = new System.Drawing.Point(3, 54);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(89, 17);
            this.label14.TabIndex = 1;
            this.label14.Text = "收款加密Key：";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label15.Location = new System.Drawing.Point(3, 16);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(65, 17);
            this.label15.TabIndex = 0;
            this.label15.Text = "收款Key：";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(181, 236);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(212, 17);
            this.label12.TabIndex = 5;
            this.label12.Text = "等待用户支付的时间，超出则付款失败";
            this.label12.Visible = false;
            // 
            // cbTimeOut
            // 
            this.cbTimeOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTimeOut.FormattingEnabled = true;
            this.cbTimeOut.Items.AddRange(new object[] {
            "30",
            "60",
            "90",
            "120",
            "300",
            "1800",
            "3600"});
            this.cbTimeOut.Location = new System.Drawing.Point(86, 233);
            this.cbTimeOut.Name = "cbTimeOut";
            this.cbTimeOut.Size = new System.Drawing.Size(83, 25);
            this.cbTimeOut.TabIndex = 11;
            this.cbTimeOut.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 236);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(68, 17);
            this.label11.TabIndex = 3;
            this.label11.Text = "超时间隔：";
            this.label11.Visible = false;
            // 
            // groupWindowShow
            // 
            this.groupWindowShow.Controls.Add(this.cbIsAutoStart);
            this.groupWindowShow.Controls.Add(this.cbIsAnotherScreen);
            this.groupWindowShow.Controls.Add(this.cbIsSuperficialForm);
            this.groupWindowShow.Controls.Add(this.txtQuickKey);
            this.groupWindowShow.Controls.Add(this.cbIsTopMost);
            this.groupWindowShow.Controls.Add(this.label8);
            this.groupWindowShow.Controls.Add(this.cbIsStartMin);
            this.groupWindowShow.Controls.Add(this.lblPayCompAction);
            this.groupWindowShow.Controls.Add(this.nsPayCompAction);
            this.groupWindowShow.Controls.Add(this.lblPayCompActionUnit);
            this.groupWindowShow.Controls.Add(this.cbautoupdate);
            this.groupWindowShow.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupWindowShow.Location = new System.Drawing.Point(10, 7);
            this.groupWindowShow.Name = "groupWindowShow";
            this.groupWindowShow.Size = new System.Drawing.Size(412, 111);
            this.groupWindowShow.TabIndex = 0;
            this.groupWindowShow.TabStop = false;
            this.groupWindowShow.Text = "窗口显示";
            // 
            // cbIsAutoStart
            // 
            this.cbIsAutoStart.AutoSize = true;
            this.cbIsAutoStart.Location = new System.Drawing.Point(212, 19);
            this.cbIsAutoStart.Name = "cbIsAutoStart";
            this.cbIsAutoStart.Size = new System.Drawing.Size(75, 21);
            this.cbIsAutoStart.TabIndex = 12;
            this.cbIsAutoStart.Text = "开机启动";
            this.cbIsAutoStart.UseVisualStyleBackColor = true;
            // 
            // cbIsAnotherScreen
            // 
            this.cbIsAnotherScreen.AutoSize = true;
            this.cbIsAnotherScreen.Location = new System.Drawing.Point(212, 41);
            this.cbIsAnotherScreen.Name = "cbIsAnotherScreen";
            this.cbIsAnotherScreen.Size = new System.Drawing.Size(147, 21);
            this.cbIsAnotherScreen.TabIndex = 3;
            this.cbIsAnotherScreen.Text = "显示客显（副显示器）";
            this.cbIsAnotherScreen.UseVisualStyleBackColor = true;
            // 
            // cbIsSuperficialForm
            // 
            this.cbIsSuperficialForm.AutoSize = true;
            this.cbIsSuperficialForm.Location = new System.Drawing.Point(14, 64);
            this.cbIsSuperficialForm.Name = "cbIsSuperficialForm";
            this.cbIsSuperficialForm.Size = new System.Drawing.Size(87, 21);
            this.cbIsSuperficialForm.TabIndex = 2;
            this.cbIsSuperficialForm.Text = "显示悬浮窗";
            this.cbIsSuperficialForm.UseVisualStyleBackColor = true;
            // 
            // txtQuickKey
            // 
            this.txtQuickKey.Location = new System.Drawing.Point(266, 63);
            this.txtQuickKey.Name = "txtQuickKey";
            this.txtQuickKey.ReadOnly = true;
            this.txtQuickKey.Size = new System.Drawing.Size(137, 23);
            this.txtQuickKey.TabIndex = 12;
            this.txtQuickKey.Text = "F11";
            // 
            // cbIsTopMost
            // 
            this.cbIsTopMost.AutoSize = true;
            this.cbIsTopMost.Location = new System.Drawing.Point(15, 41);
            this.cbIsTopMost.Name = "cbIsTopMost";
            this.cbIsTopMost.Size = new System.Drawing.Size(147, 21);
            this.cbIsTopMost.TabIndex = 1;
            this.cbIsTopMost.Text = "窗口始终保持在最前端";
            this.cbIsTopMost.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(107, 65);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(157, 17);
            this.label8.TabIndex = 16;
            this.label8.Text = "隐藏/显示商家助手快捷键：";
            // 
            // cbIsStartMin
            // 
            this.cbIsStartMin.AutoSize = true;
            this.cbIsStartMin.Location = new System.Drawing.Point(15, 19);
            this.cbIsStartMin.Name = "cbIsStartMin";
            this.cbIsStartMin.Size = new System.Drawing.Size(123, 21);
            this.cbIsStartMin.TabIndex = 0;
            this.cbIsStartMin.Text = "程序启动时最小化";
            this.cbIsStartMin.UseVisualStyleBackColor = true;
            // 
            // lblPayCompAction
            // 
            this.lblPayCompAction.AutoSize = true;
            this.lblPayCompAction.Location = new System.Drawing.Point(14, 88);
            this.lblPayCompAction.Name = "lblPayCompAction";
            this.lblPayCompAction.Size = new System.Drawing.Size(152, 17);
            this.lblPayCompAction.TabIndex = 42;
            this.lblPayCompAction.Text = "支付完成后关闭时间设定：";
            // 
            // nsPayCompAction
            // 
            this.nsPayCompAction.Location = new System.Drawing.Point(169, 84);
            this.nsPayCompAction.Name = "nsPayCompAction";
            this.nsPayCompAction.Size = new System.Drawing.Size(55, 23);
            this.nsPayCompAction.TabIndex = 43;
            // 
            // lblPayCompActionUnit
            // 
            this.lblPayCompActionUnit.AutoSize = true;
            this.lblPayCompActionUnit.Location = new System.Drawing.Point(224, 88);
            this.lblPayCompActionUnit.Name = "lblPayCompActionUnit";
            this.lblPayCompActionUnit.Size = new System.Drawing.Size(49, 17);
            this.lblPayCompActionUnit.TabIndex = 44;
            this.lblPayCompActionUnit.Text = "（/秒）";
            // 
            // cbautoupdate
            // 
            this.cbautoupdate.AutoSize = true;
            this.cbautoupdate.Location = new System.Drawing.Point(280, 88);
            this.cbautoupdate.Name = "cbautoupdate";
            this.cbautoupdate.Size = new System.Drawing.Size(99, 21);
            this.cbautoupdate.TabIndex = 44;
            this.cbautoupdate.Text = "开启自动更新";
            this.cbautoupdate.UseVisualStyleBackColor = true;
            // 
            // pnlContentScreenShot
            // 
            this.pnlContentScreenShot.AutoScroll = true;
            this.pnlContentScreenShot.Controls.Add(this.groupFormHanle);
            this.pnlContentScreenShot.Controls.Add(this.groupScreenShot);
            this.pnlContentScreenShot.Controls.Add(this.cbbIdentifying);
            this.pnlContentScreenShot.Controls.Add(this.label42);
            this.pnlContentScreenShot.Controls.Add(this.lblTaskEdit);
            this.pnlContentScreenShot.Controls.Add(this.label38);
            this.pnlContentScreenShot.Controls.Add(this.txtPayCompleteTaskList);
            this.pnlContentScreenShot.Controls.Add(this.label36);
            this.pnlContentScreenShot.Controls.Add(this.txtMemberPayKey);
            this.pnlContentScreenShot.Controls.Add(this.label37);
            this.pnlContentScreenShot.Controls.Add(this.groupSerialPort);
            this.pnlContentScreenShot.Controls.Add(this.groupUToU);
            this.pnlContentScreenShot.Controls.Add(this.label20);
            this.pnlContentScreenShot.Controls.Add(this.groupIntelligent);
            this.pnlContentScreenShot.Controls.Add(this.lblType);
            this.pnlContentScreenShot.Controls.Add(this.cmbDistinguishMode);
            this.pnlContentScreenShot.Controls.Add(this.txtScreenBossKey);
            this.pnlContentScreenShot.Controls.Add(this.label21);
            this.pnlContentScreenShot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContentScreenShot.Location = new System.Drawing.Point(0, 38);
            this.pnlContentScreenShot.Name = "pnlContentScreenShot";
            this.pnlContentScreenShot.Size = new System.Drawing.Size(450, 463);
            this.pnlContentScreenShot.TabIndex = 8;
            this.pnlContentScreenShot.Visible = false;
            // 
            // groupFormHanle
            // 
            this.groupFormHanle.Controls.Add(this.lblHanleMsg);
            this.groupFormHanle.Controls.Add(this.lblGetTextFromHanle);
            this.groupFormHanle.Controls.Add(this.lblGetTextHanle);
            this.groupFormHanle.Controls.Add(this.txtFormHanleText);
            this.groupFormHanle.Controls.Add(this.label55);
            this.groupFormHanle.Controls.Add(this.lblGetMoneyHanle);
            this.groupFormHanle.Controls.Add(this.lblGetMoneyFromHanle);
            this.groupFormHanle.Controls.Add(this.txtFormHanleMoney);
            this.groupFormHanle.Controls.Add(this.label50);
            this.groupFormHanle.Controls.Add(this.label49);
            this.groupFormHanle.Location = new System.Drawing.Point(12, 240);
            this.groupFormHanle.Name = "groupFormHanle";
            this.groupFormHanle.Size = new System.Drawing.Size(412, 148);
            this.groupFormHanle.TabIndex = 37;
            this.groupFormHanle.TabStop = false;
            this.groupFormHanle.Text = "窗体设置";
            // 
            // lblHanleMsg
            // 
            this.lblHanleMsg.AutoSize = true;
            this.lblHanleMsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(162)))), ((int)(((byte)(32)))));
            this.lblHanleMsg.Location = new System.Drawing.Point(48, 126);
            this.lblHanleMsg.Name = "lblHanleMsg";
            this.lblHanleMsg.Size = new System.Drawing.Size(0, 12);
            this.lblHanleMsg.TabIndex = 34;
            // 
            // lblGetMoneyFromHanle
            // 
            this.lblGetMoneyFromHanle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(162)))), ((int)(((byte)(32)))));
            this.lblGetMoneyFromHanle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblGetMoneyFromHanle.ForeColor = System.Drawing.Color.White;
            this.lblGetMoneyFromHanle.Location = new System.Drawing.Point(213, 60);
            this.lblGetMoneyFromHanle.Name = "lblGetMoneyFromHanle";
            this.lblGetMoneyFromHanle.Size = new System.Drawing.Size(51, 22);
            this.lblGetMoneyFromHanle.TabIndex = 33;
            this.lblGetMoneyFromHanle.Text = "识别";
            this.lblGetMoneyFromHanle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGetTextFromHanle
            // 
            this.lblGetTextFromHanle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(162)))), ((int)(((byte)(32)))));
            this.lblGetTextFromHanle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblGetTextFromHanle.ForeColor = System.Drawing.Color.White;
            this.lblGetTextFromHanle.Location = new System.Drawing.Point(213, 93);
            this.lblGetTextFromHanle.Name = "lblGetTextFromHanle";
            this.lblGetTextFromHanle.Size = new System.Drawing.Size(51, 22);
            this.lblGetTextFromHanle.TabIndex = 33;
            this.lblGetTextFromHanle.Text = "识别";
            this.lblGetTextFromHanle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGetMoneyHanle
            // 
            this.lblGetMoneyHanle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(162)))), ((int)(((byte)(32)))));
            this.lblGetMoneyHanle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblGetMoneyHanle.ForeColor = System.Drawing.Color.White;
            this.lblGetMoneyHanle.Location = new System.Drawing.Point(280, 60);
            this.lblGetMoneyHanle.Name = "lblGetMoneyHanle";
            this.lblGetMoneyHanle.Size = new System.Drawing.Size(100, 22);
            this.lblGetMoneyHanle.TabIndex = 33;
            this.lblGetMoneyHanle.Text = "获取位置";
            this.lblGetMoneyHanle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGetTextHanle
            // 
            this.lblGetTextHanle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(162)))), ((int)(((byte)(32)))));
            this.lblGetTextHanle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblGetTextHanle.ForeColor = System.Drawing.Color.White;
            this.lblGetTextHanle.Location = new System.Drawing.Point(280, 93);
            this.lblGetTextHanle.Name = "lblGetTextHanle";
            this.lblGetTextHanle.Size = new System.Drawing.Size(100, 22);
            this.lblGetTextHanle.TabIndex = 33;
            this.lblGetTextHanle.Text = "获取位置";
            this.lblGetTextHanle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtFormHanleMoney
            // 
            this.txtFormHanleMoney.Location = new System.Drawing.Point(70, 61);
            this.txtFormHanleMoney.Name = "txtFormHanleMoney";
            this.txtFormHanleMoney.Size = new System.Drawing.Size(137, 21);
            this.txtFormHanleMoney.TabIndex = 28;
            // 
            // txtFormHanleText
            // 
            this.txtFormHanleText.Location = new System.Drawing.Point(70, 94);
            this.txtFormHanleText.Name = "txtFormHanleText";
            this.txtFormHanleText.Size = new System.Drawing.Size(137, 21);
            this.txtFormHanleText.TabIndex = 28;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(12, 65);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(61, 12);
            this.label50.TabIndex = 22;
            this.label50.Text = "唯一金额：";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(12, 98);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(61, 12);
            this.label55.TabIndex = 22;
            this.label55.Text = "唯一文字：";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(11, 36);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(389, 12);
            this.label49.TabIndex = 21;
            this.label49.Text = "请在收银机软件操作一次收银, 并保持在结算界面, 在下方输入结算金额";
            // 
            // groupScreenShot
            // 
            this.groupScreenShot.Controls.Add(this.pnlScreenShot);
            this.groupScreenShot.Location = new System.Drawing.Point(12, 240);
            this.groupScreenShot.Name = "groupScreenShot";
            this.groupScreenShot.Size = new System.Drawing.Size(426, 260);
            this.groupScreenShot.TabIndex = 2;
            this.groupScreenShot.TabStop = false;
            this.groupScreenShot.Text = "抓屏设置";
            // 
            // pnlScreenShot
            // 
            this.pnlScreenShot.Controls.Add(this.lblGetScreenPoint);
            this.pnlScreenShot.Controls.Add(this.piclScreenDistinguishResultImage);
            this.pnlScreenShot.Controls.Add(this.label48);
            this.pnlScreenShot.Controls.Add(this.txtTestGetScreenPointTest);
            this.pnlScreenShot.Controls.Add(this.label47);
            this.pnlScreenShot.Controls.Add(this.likLookOCRHadelIamge);
            this.pnlScreenShot.Controls.Add(this.label3);
            this.pnlScreenShot.Controls.Add(this.label4);
            this.pnlScreenShot.Controls.Add(this.cbFontLibType);
            this.pnlScreenShot.Controls.Add(this.ckOcrMoneyCorrectDecimalPoint);
            this.pnlScreenShot.Controls.Add(this.label58);
            this.pnlScreenShot.Controls.Add(this.cbOcrMoneyDecimalPointLength);
            this.pnlScreenShot.Controls.Add(this.txtXYWH);
            this.pnlScreenShot.Controls.Add(this.label13);
            this.pnlScreenShot.Controls.Add(this.label2);
            this.pnlScreenShot.Location = new System.Drawing.Point(8, 20);
            this.pnlScreenShot.Name = "pnlScreenShot";
            this.pnlScreenShot.Size = new System.Drawing.Size(412, 231);
            this.pnlScreenShot.TabIndex = 22;
            // 
            // lblGetScreenPoint
            // 
            this.lblGetScreenPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(162)))), ((int)(((byte)(32)))));
            this.lblGetScreenPoint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblGetScreenPoint.ForeColor = System.Drawing.Color.White;
            this.lblGetScreenPoint.Location = new System.Drawing.Point(232, 5);
            this.lblGetScreenPoint.Name = "lblGetScreenPoint";
            this.lblGetScreenPoint.Size = new System.Drawing.Size(113, 22);
            this.lblGetScreenPoint.TabIndex = 42;
            this.lblGetScreenPoint.Text = "获取区域焦点";
            this.lblGetScreenPoint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // piclScreenDistinguishResultImage
            // 
            this.piclScreenDistinguishResultImage.BackColor = System.Drawing.Color.Transparent;
            this.piclScreenDistinguishResultImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.piclScreenDistinguishResultImage.Location = new System.Drawing.Point(88, 146);
            this.piclScreenDistinguishResultImage.Name = "piclScreenDistinguishResultImage";
            this.piclScreenDistinguishResultImage.Size = new System.Drawing.Size(226, 71);
            this.piclScreenDistinguishResultImage.TabIndex = 41;
            this.piclScreenDistinguishResultImage.TabStop = false;
            this.piclScreenDistinguishResultImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(47, 146);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(41, 12);
            this.label48.TabIndex = 40;
            this.label48.Text = "预览：";
            // 
            // txtTestGetScreenPointTest
            // 
            this.txtTestGetScreenPointTest.Location = new System.Drawing.Point(87, 110);
            this.txtTestGetScreenPointTest.Name = "txtTestGetScreenPointTest";
            this.txtTestGetScreenPointTest.Size = new System.Drawing.Size(137, 21);
            this.txtTestGetScreenPointTest.TabIndex = 39;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(22, 114);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(65, 12);
            this.label47.TabIndex = 38;
            this.label47.Text = "识别结果：";
            // 
            // likLookOCRHadelIamge
            // 
            this.likLookOCRHadelIamge.AutoSize = true;
            this.likLookOCRHadelIamge.Name = "likLookOCRHadelIamge";
            this.likLookOCRHadelIamge.Size = new System.Drawing.Size(77, 12);
            this.likLookOCRHadelIamge.Text = "处理后图片";
            this.likLookOCRHadelIamge.Location = new System.Drawing.Point(234, 120);
            this.likLookOCRHadelIamge.TabStop = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 17;
            this.label4.Text = "抓屏坐标：";
            // 
            // cbFontLibType
            // 
            this.cbFontLibType.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbFontLibType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFontLibType.FormattingEnabled = true;
            this.cbFontLibType.Items.AddRange(new object[] {
            "本地识别",
            "网络识别"});
            this.cbFontLibType.Location = new System.Drawing.Point(87, 35);
            this.cbFontLibType.Name = "cbFontLibType";
            this.cbFontLibType.Size = new System.Drawing.Size(110, 20);
            this.cbFontLibType.TabIndex = 14;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(207, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(251, 12);
            this.label3.TabIndex = 21;
            this.label3.Text = "识别不精确，可以尝试切换类型";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 13;
            this.label2.Text = "识别类型：";
            // 
            // txtXYWH
            // 
            this.txtXYWH.Location = new System.Drawing.Point(87, 6);
            this.txtXYWH.Name = "txtXYWH";
            this.txtXYWH.Size = new System.Drawing.Size(137, 21);
            this.txtXYWH.TabIndex = 15;
            this.txtXYWH.Text = "0,0,0,0";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(227, 10);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(167, 12);
            this.label13.TabIndex = 18;
            this.label13.Text = "默认0不生效(悬浮窗右键获取)";
            this.label13.Visible = false;
            // 
            // ckOcrMoneyCorrectDecimalPoint
            // 
            this.ckOcrMoneyCorrectDecimalPoint.AutoSize = true;
            this.ckOcrMoneyCorrectDecimalPoint.Location = new System.Drawing.Point(22, 77);
            this.ckOcrMoneyCorrectDecimalPoint.Name = "ckOcrMoneyCorrectDecimalPoint";
            this.ckOcrMoneyCorrectDecimalPoint.Size = new System.Drawing.Size(78, 16);
            this.ckOcrMoneyCorrectDecimalPoint.TabIndex = 19;
            this.ckOcrMoneyCorrectDecimalPoint.Text = "修正小数点";
            this.ckOcrMoneyCorrectDecimalPoint.UseVisualStyleBackColor = true;
            // 
            // cbOcrMoneyDecimalPointLength
            // 
            this.cbOcrMoneyDecimalPointLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOcrMoneyDecimalPointLength.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbOcrMoneyDecimalPointLength.FormattingEnabled = true;
            this.cbOcrMoneyDecimalPointLength.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.cbOcrMoneyDecimalPointLength.Location = new System.Drawing.Point(120, 72);
            this.cbOcrMoneyDecimalPointLength.Name = "cbOcrMoneyDecimalPointLength";
            this.cbOcrMoneyDecimalPointLength.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cbOcrMoneyDecimalPointLength.Size = new System.Drawing.Size(54, 25);
            this.cbOcrMoneyDecimalPointLength.TabIndex = 20;
            this.cbOcrMoneyDecimalPointLength.Enabled = false;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(180, 77);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(251, 12);
            this.label58.TabIndex = 21;
            this.label58.Text = "位";
            // 
            // cbbIdentifying
            // 
            this.cbbIdentifying.AutoSize = true;
            this.cbbIdentifying.Checked = true;
            this.cbbIdentifying.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbbIdentifying.Location = new System.Drawing.Point(107, 62);
            this.cbbIdentifying.Name = "cbbIdentifying";
            this.cbbIdentifying.Size = new System.Drawing.Size(84, 16);
            this.cbbIdentifying.TabIndex = 36;
            this.cbbIdentifying.Text = "识别付款码";
            this.cbbIdentifying.UseVisualStyleBackColor = true;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(6, 62);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(101, 12);
            this.label42.TabIndex = 35;
            this.label42.Text = "智能识别付款码：";
            // 
            // lblTaskEdit
            // 
            this.lblTaskEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(162)))), ((int)(((byte)(32)))));
            this.lblTaskEdit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTaskEdit.ForeColor = System.Drawing.Color.White;
            this.lblTaskEdit.Location = new System.Drawing.Point(368, 85);
            this.lblTaskEdit.Name = "lblTaskEdit";
            this.lblTaskEdit.Size = new System.Drawing.Size(51, 22);
            this.lblTaskEdit.TabIndex = 32;
            this.lblTaskEdit.Text = "编辑";
            this.lblTaskEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(6, 85);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(101, 12);
            this.label38.TabIndex = 30;
            this.label38.Text = "支付完成后触发：";
            // 
            // txtPayCompleteTaskList
            // 
            this.txtPayCompleteTaskList.BackColor = System.Drawing.Color.White;
            this.txtPayCompleteTaskList.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtPayCompleteTaskList.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.txtPayCompleteTaskList.Location = new System.Drawing.Point(107, 85);
            this.txtPayCompleteTaskList.Multiline = true;
            this.txtPayCompleteTaskList.Name = "txtPayCompleteTaskList";
            this.txtPayCompleteTaskList.ReadOnly = true;
            this.txtPayCompleteTaskList.Size = new System.Drawing.Size(256, 105);
            this.txtPayCompleteTaskList.TabIndex = 31;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(18, 193);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(89, 12);
            this.label36.TabIndex = 28;
            this.label36.Text = "会员快捷消费：";
            this.label36.Visible = false;
            // 
            // txtMemberPayKey
            // 
            this.txtMemberPayKey.Location = new System.Drawing.Point(107, 193);
            this.txtMemberPayKey.Name = "txtMemberPayKey";
            this.txtMemberPayKey.ReadOnly = true;
            this.txtMemberPayKey.Size = new System.Drawing.Size(137, 21);
            this.txtMemberPayKey.TabIndex = 27;
            this.txtMemberPayKey.Visible = false;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(250, 193);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(173, 12);
            this.label37.TabIndex = 29;
            this.label37.Text = "抓取金额快速使用会员余额消费";
            this.label37.Visible = false;
            // 
            // groupSerialPort
            // 
            this.groupSerialPort.Controls.Add(this.label34);
            this.groupSerialPort.Controls.Add(this.linkVirtualSoft);
            this.groupSerialPort.Controls.Add(this.lblTestCash);
            this.groupSerialPort.Controls.Add(this.lblTestChange);
            this.groupSerialPort.Controls.Add(this.lblTestTotal);
            this.groupSerialPort.Controls.Add(this.lblTestPrice);
            this.groupSerialPort.Controls.Add(this.label31);
            this.groupSerialPort.Controls.Add(this.label30);
            this.groupSerialPort.Controls.Add(this.cmbCustomScreenBaudRate);
            this.groupSerialPort.Controls.Add(this.cmbCustomScreenPort);
            this.groupSerialPort.Controls.Add(this.label29);
            this.groupSerialPort.Controls.Add(this.chkUseCustomScreen);
            this.groupSerialPort.Controls.Add(this.lblReadTest);
            this.groupSerialPort.Controls.Add(this.cmbReadPort);
            this.groupSerialPort.Controls.Add(this.label28);
            this.groupSerialPort.Controls.Add(this.cmbReceivePort);
            this.groupSerialPort.Controls.Add(this.lblScanSerialPorts);
            this.groupSerialPort.Controls.Add(this.label27);
            this.groupSerialPort.Controls.Add(this.label26);
            this.groupSerialPort.Controls.Add(this.label25);
            this.groupSerialPort.Location = new System.Drawing.Point(12, 240);
            this.groupSerialPort.Name = "groupSerialPort";
            this.groupSerialPort.Size = new System.Drawing.Size(420, 250);
            this.groupSerialPort.TabIndex = 26;
            this.groupSerialPort.TabStop = false;
            this.groupSerialPort.Text = "端口设置";
            // 
            // groupUToU
            // 
            this.groupUToU.Controls.Add(this.cmbCustomScreenBaudRate1);
            this.groupUToU.Controls.Add(this.cmbCustomScreenPort1);
            this.groupUToU.Controls.Add(this.label54);
            this.groupUToU.Controls.Add(this.chkUseCustomScreen1);
            this.groupUToU.Controls.Add(this.cmbUToUPort);
            this.groupUToU.Controls.Add(this.lblRefreshPorts);
            this.groupUToU.Controls.Add(this.label53);
            this.groupUToU.Location = new System.Drawing.Point(12, 240);
            this.groupUToU.Name = "groupUToU";
            this.groupUToU.Size = new System.Drawing.Size(420, 250);
            this.groupUToU.TabIndex = 26;
            this.groupUToU.TabStop = false;
            this.groupUToU.Text = "端口设置";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.ForeColor = System.Drawing.Color.Red;
            this.label34.Location = new System.Drawing.Point(115, 26);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(209, 12);
            this.label34.TabIndex = 42;
            this.label34.Text = "新增两个新的端口配置到这里和收银机";
            // 
            // linkVirtualSoft
            // 
            this.linkVirtualSoft.AutoSize = true;
            this.linkVirtualSoft.LinkArea = new System.Windows.Forms.LinkArea(0, 6);
            this.linkVirtualSoft.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkVirtualSoft.Location = new System.Drawing.Point(41, 26);
            this.linkVirtualSoft.Name = "linkVirtualSoft";
            this.linkVirtualSoft.Size = new System.Drawing.Size(77, 12);
            this.linkVirtualSoft.TabIndex = 41;
            this.linkVirtualSoft.TabStop = true;
            this.linkVirtualSoft.Text = "虚拟串口软件";
            this.linkVirtualSoft.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkVirtualSoft_LinkClicked);
            // 
            // lblTestCash
            // 
            this.lblTestCash.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(106)))), ((int)(((byte)(106)))));
            this.lblTestCash.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTestCash.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTestCash.ForeColor = System.Drawing.Color.White;
            this.lblTestCash.Location = new System.Drawing.Point(263, 203);
            this.lblTestCash.Name = "lblTestCash";
            this.lblTestCash.Size = new System.Drawing.Size(70, 30);
            this.lblTestCash.TabIndex = 40;
            this.lblTestCash.Tag = "cancel";
            this.lblTestCash.Text = "收款：6.78";
            this.lblTestCash.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTestChange
            // 
            this.lblTestChange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(106)))), ((int)(((byte)(106)))));
            this.lblTestChange.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTestChange.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTestChange.ForeColor = System.Drawing.Color.White;
            this.lblTestChange.Location = new System.Drawing.Point(344, 204);
            this.lblTestChange.Name = "lblTestChange";
            this.lblTestChange.Size = new System.Drawing.Size(70, 30);
            this.lblTestChange.TabIndex = 39;
            this.lblTestChange.Tag = "cancel";
            this.lblTestChange.Text = "找零：7.89";
            this.lblTestChange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTestTotal
            // 
            this.lblTestTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(106)))), ((int)(((byte)(106)))));
            this.lblTestTotal.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTestTotal.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTestTotal.ForeColor = System.Drawing.Color.White;
            this.lblTestTotal.Location = new System.Drawing.Point(182, 203);
            this.lblTestTotal.Name = "lblTestTotal";
            this.lblTestTotal.Size = new System.Drawing.Size(70, 30);
            this.lblTestTotal.TabIndex = 38;
            this.lblTestTotal.Tag = "cancel";
            this.lblTestTotal.Text = "总计：3.45";
            this.lblTestTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTestPrice
            // 
            this.lblTestPrice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(106)))), ((int)(((byte)(106)))));
            this.lblTestPrice.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTestPrice.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTestPrice.ForeColor = System.Drawing.Color.White;
            this.lblTestPrice.Location = new System.Drawing.Point(101, 203);
            this.lblTestPrice.Name = "lblTestPrice";
            this.lblTestPrice.Size = new System.Drawing.Size(70, 30);
            this.lblTestPrice.TabIndex = 37;
            this.lblTestPrice.Tag = "cancel";
            this.lblTestPrice.Text = "单价：1.23";
            this.lblTestPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(58, 213);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(41, 12);
            this.label31.TabIndex = 36;
            this.label31.Text = "测试：";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.ForeColor = System.Drawing.Color.Red;
            this.label30.Location = new System.Drawing.Point(106, 184);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(89, 12);
            this.label30.TabIndex = 35;
            this.label30.Text = "选择非虚拟端口";
            // 
            // cmbCustomScreenBaudRate
            // 
            this.cmbCustomScreenBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCustomScreenBaudRate.FormattingEnabled = true;
            this.cmbCustomScreenBaudRate.Items.AddRange(new object[] {
            "75",
            "110",
            "134",
            "150",
            "300",
            "600",
            "1200",
            "1800",
            "2400",
            "4800",
            "7200",
            "9600",
            "14400",
            "19200",
            "38400",
            "57600",
            "115200",
            "128000"});
            this.cmbCustomScreenBaudRate.Location = new System.Drawing.Point(237, 154);
            this.cmbCustomScreenBaudRate.Name = "cmbCustomScreenBaudRate";
            this.cmbCustomScreenBaudRate.Size = new System.Drawing.Size(121, 20);
            this.cmbCustomScreenBaudRate.TabIndex = 34;
            // 
            // cmbCustomScreenBaudRate1
            // 
            this.cmbCustomScreenBaudRate1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCustomScreenBaudRate1.FormattingEnabled = true;
            this.cmbCustomScreenBaudRate1.Items.AddRange(new object[] {
            "75",
            "110",
            "134",
            "150",
            "300",
            "600",
            "1200",
            "1800",
            "2400",
            "4800",
            "7200",
            "9600",
            "14400",
            "19200",
            "38400",
            "57600",
            "115200",
            "128000"});
            this.cmbCustomScreenBaudRate1.Location = new System.Drawing.Point(234, 74);
            this.cmbCustomScreenBaudRate1.Name = "cmbCustomScreenBaudRate1";
            this.cmbCustomScreenBaudRate1.Size = new System.Drawing.Size(121, 20);
            this.cmbCustomScreenBaudRate1.TabIndex = 34;
            // 
            // cmbCustomScreenPort
            // 
            this.cmbCustomScreenPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCustomScreenPort.FormattingEnabled = true;
            this.cmbCustomScreenPort.Location = new System.Drawing.Point(104, 154);
            this.cmbCustomScreenPort.Name = "cmbCustomScreenPort";
            this.cmbCustomScreenPort.Size = new System.Drawing.Size(121, 20);
            this.cmbCustomScreenPort.TabIndex = 33;
            // 
            // cmbCustomScreenPort1
            // 
            this.cmbCustomScreenPort1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCustomScreenPort1.FormattingEnabled = true;
            this.cmbCustomScreenPort1.Location = new System.Drawing.Point(95, 74);
            this.cmbCustomScreenPort1.Name = "cmbCustomScreenPort1";
            this.cmbCustomScreenPort1.Size = new System.Drawing.Size(121, 20);
            this.cmbCustomScreenPort1.TabIndex = 33;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(41, 158);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(65, 12);
            this.label29.TabIndex = 32;
            this.label29.Text = "选择端口：";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(26, 78);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(65, 12);
            this.label54.TabIndex = 32;
            this.label54.Text = "选择端口：";
            // 
            // chkUseCustomScreen
            // 
            this.chkUseCustomScreen.AutoSize = true;
            this.chkUseCustomScreen.Checked = true;
            this.chkUseCustomScreen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseCustomScreen.Location = new System.Drawing.Point(19, 128);
            this.chkUseCustomScreen.Name = "chkUseCustomScreen";
            this.chkUseCustomScreen.Size = new System.Drawing.Size(72, 16);
            this.chkUseCustomScreen.TabIndex = 31;
            this.chkUseCustomScreen.Text = "开启顾显";
            this.chkUseCustomScreen.UseVisualStyleBackColor = true;
            // 
            // chkUseCustomScreen1
            // 
            this.chkUseCustomScreen1.AutoSize = true;
            this.chkUseCustomScreen1.Checked = true;
            this.chkUseCustomScreen1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseCustomScreen1.Location = new System.Drawing.Point(19, 48);
            this.chkUseCustomScreen1.Name = "chkUseCustomScreen1";
            this.chkUseCustomScreen1.Size = new System.Drawing.Size(72, 16);
            this.chkUseCustomScreen1.TabIndex = 31;
            this.chkUseCustomScreen1.Text = "开启顾显";
            this.chkUseCustomScreen1.UseVisualStyleBackColor = true;
            // 
            // lblReadTest
            // 
            this.lblReadTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(162)))), ((int)(((byte)(32)))));
            this.lblReadTest.ForeColor = System.Drawing.Color.White;
            this.lblReadTest.Location = new System.Drawing.Point(240, 86);
            this.lblReadTest.Name = "lblReadTest";
            this.lblReadTest.Size = new System.Drawing.Size(85, 22);
            this.lblReadTest.TabIndex = 30;
            this.lblReadTest.Text = "测试";
            this.lblReadTest.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbReadPort
            // 
            this.cmbReadPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReadPort.FormattingEnabled = true;
            this.cmbReadPort.Location = new System.Drawing.Point(104, 88);
            this.cmbReadPort.Name = "cmbReadPort";
            this.cmbReadPort.Size = new System.Drawing.Size(121, 20);
            this.cmbReadPort.TabIndex = 29;
            this.cmbReadPort.SelectedValueChanged += new System.EventHandler(this.cmbReadPort_SelectedValueChanged);
            // 
            // cmbUToUPort
            // 
            this.cmbUToUPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUToUPort.FormattingEnabled = true;
            this.cmbUToUPort.Location = new System.Drawing.Point(93, 21);
            this.cmbUToUPort.Name = "cmbUToUPort";
            this.cmbUToUPort.Size = new System.Drawing.Size(121, 20);
            this.cmbUToUPort.TabIndex = 29;
            this.cmbUToUPort.SelectedValueChanged += new System.EventHandler(this.cmbUToUPort_SelectedValueChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(238, 56);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(173, 12);
            this.label28.TabIndex = 28;
            this.label28.Text = "提示：和收银机设置的端口一致";
            // 
            // cmbReceivePort
            // 
            this.cmbReceivePort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReceivePort.FormattingEnabled = true;
            this.cmbReceivePort.Location = new System.Drawing.Point(104, 53);
            this.cmbReceivePort.Name = "cmbReceivePort";
            this.cmbReceivePort.Size = new System.Drawing.Size(121, 20);
            this.cmbReceivePort.TabIndex = 27;
            // 
            // lblScanSerialPorts
            // 
            this.lblScanSerialPorts.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(162)))), ((int)(((byte)(32)))));
            this.lblScanSerialPorts.ForeColor = System.Drawing.Color.White;
            this.lblScanSerialPorts.Location = new System.Drawing.Point(331, 20);
            this.lblScanSerialPorts.Name = "lblScanSerialPorts";
            this.lblScanSerialPorts.Size = new System.Drawing.Size(85, 22);
            this.lblScanSerialPorts.TabIndex = 0;
            this.lblScanSerialPorts.Text = "刷新串口";
            this.lblScanSerialPorts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRefreshPorts
            // 
            this.lblRefreshPorts.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(162)))), ((int)(((byte)(32)))));
            this.lblRefreshPorts.ForeColor = System.Drawing.Color.White;
            this.lblRefreshPorts.Location = new System.Drawing.Point(235, 20);
            this.lblRefreshPorts.Name = "lblRefreshPorts";
            this.lblRefreshPorts.Size = new System.Drawing.Size(85, 22);
            this.lblRefreshPorts.TabIndex = 0;
            this.lblRefreshPorts.Text = "刷新串口";
            this.lblRefreshPorts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(17, 91);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(89, 12);
            this.label27.TabIndex = 2;
            this.label27.Text = "读取数据端口：";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(17, 56);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(89, 12);
            this.label26.TabIndex = 1;
            this.label26.Text = "接收数据端口：";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(52, 25);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(89, 12);
            this.label53.TabIndex = 1;
            this.label53.Text = "端口：";
            // 
            // label25
            // 
            this.label25.ForeColor = System.Drawing.Color.Red;
            this.label25.Location = new System.Drawing.Point(17, 26);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(29, 12);
            this.label25.TabIndex = 0;
            this.label25.Text = "使用";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 39);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(101, 12);
            this.label20.TabIndex = 19;
            this.label20.Text = "收款抓屏快捷键：";
            // 
            // groupIntelligent
            // 
            this.groupIntelligent.Controls.Add(this.pnlIntelligent);
            this.groupIntelligent.Location = new System.Drawing.Point(12, 240);
            this.groupIntelligent.Name = "groupIntelligent";
            this.groupIntelligent.Size = new System.Drawing.Size(426, 99);
            this.groupIntelligent.TabIndex = 2;
            this.groupIntelligent.TabStop = false;
            this.groupIntelligent.Text = "智能识别设置";
            // 
            // pnlIntelligent
            // 
            this.pnlIntelligent.Controls.Add(this.proname);
            this.pnlIntelligent.Controls.Add(this.cbproname);
            this.pnlIntelligent.Controls.Add(this.lblRefreshProc);
            this.pnlIntelligent.Controls.Add(this.lblprotip);
            this.pnlIntelligent.Location = new System.Drawing.Point(8, 20);
            this.pnlIntelligent.Name = "pnlIntelligent";
            this.pnlIntelligent.Size = new System.Drawing.Size(412, 68);
            this.pnlIntelligent.TabIndex = 22;
            // 
            // proname
            // 
            this.proname.AutoSize = true;
            this.proname.Location = new System.Drawing.Point(1, 7);
            this.proname.Name = "proname";
            this.proname.Size = new System.Drawing.Size(89, 12);
            this.proname.TabIndex = 13;
            this.proname.Text = "收银软件名称：";
            // 
            // cbproname
            // 
            this.cbproname.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbproname.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbproname.FormattingEnabled = true;
            this.cbproname.Location = new System.Drawing.Point(91, 4);
            this.cbproname.Name = "cbproname";
            this.cbproname.Size = new System.Drawing.Size(200, 20);
            this.cbproname.TabIndex = 14;
            // 
            // lblRefreshProc
            // 
            this.lblRefreshProc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(162)))), ((int)(((byte)(32)))));
            this.lblRefreshProc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRefreshProc.ForeColor = System.Drawing.Color.White;
            this.lblRefreshProc.Location = new System.Drawing.Point(300, 5);
            this.lblRefreshProc.Name = "lblRefreshProc";
            this.lblRefreshProc.Size = new System.Drawing.Size(60, 22);
            this.lblRefreshProc.TabIndex = 0;
            this.lblRefreshProc.Text = "自动识别";
            this.lblRefreshProc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblprotip
            // 
            this.lblprotip.Location = new System.Drawing.Point(1, 37);
            this.lblprotip.Name = "lblprotip";
            this.lblprotip.Size = new System.Drawing.Size(360, 12);
            this.lblprotip.TabIndex = 15;
            this.lblprotip.Text = "未识别，请自行下拉框中选择，如未找到，请联系客服添加。";
            this.lblprotip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblprotip.Visible = false;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(18, 14);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(89, 12);
            this.lblType.TabIndex = 24;
            this.lblType.Text = "金额识别方式：";
            // 
            // cmbDistinguishMode
            // 
            this.cmbDistinguishMode.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbDistinguishMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDistinguishMode.FormattingEnabled = true;
            this.cmbDistinguishMode.Items.AddRange(new object[] {
            "获取屏幕焦点识别",
            "虚拟COM口识别",
            "智能识别",
            "窗体识别",
            "不识别金额",
            "数据线转COM"});
            this.cmbDistinguishMode.Location = new System.Drawing.Point(107, 6);
            this.cmbDistinguishMode.Name = "cmbDistinguishMode";
            this.cmbDistinguishMode.Size = new System.Drawing.Size(121, 20);
            this.cmbDistinguishMode.TabIndex = 23;
            // 
            // txtScreenBossKey
            // 
            this.txtScreenBossKey.Location = new System.Drawing.Point(107, 36);
            this.txtScreenBossKey.Name = "txtScreenBossKey";
            this.txtScreenBossKey.ReadOnly = true;
            this.txtScreenBossKey.Size = new System.Drawing.Size(137, 21);
            this.txtScreenBossKey.TabIndex = 14;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(250, 40);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(113, 12);
            this.label21.TabIndex = 20;
            this.label21.Text = "抓取屏幕待付款金额";
            // 
            // pnlContentPrint
            // 
            this.pnlContentPrint.AutoScroll = true;
            this.pnlContentPrint.Controls.Add(this.groupPrintPageSet);
            this.pnlContentPrint.Controls.Add(this.groupBox1);
            this.pnlContentPrint.Controls.Add(this.groupBox7);
            this.pnlContentPrint.Controls.Add(this.groupPrinterSet);
            this.pnlContentPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContentPrint.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlContentPrint.Location = new System.Drawing.Point(0, 38);
            this.pnlContentPrint.Name = "pnlContentPrint";
            this.pnlContentPrint.Size = new System.Drawing.Size(450, 463);
            this.pnlContentPrint.TabIndex = 6;
            this.pnlContentPrint.Tag = "2";
            this.pnlContentPrint.Visible = false;
            // 
            // groupPrintPageSet
            // 
            this.groupPrintPageSet.Controls.Add(this.cmbPaperWidthAllSet);
            this.groupPrintPageSet.Controls.Add(this.label40);
            this.groupPrintPageSet.Controls.Add(this.label24);
            this.groupPrintPageSet.Controls.Add(this.lblPrintLine2);
            this.groupPrintPageSet.Controls.Add(this.lblPrintLine1);
            this.groupPrintPageSet.Controls.Add(this.cbPrintLineNum);
            this.groupPrintPageSet.Controls.Add(this.cbPrintLine);
            this.groupPrintPageSet.Controls.Add(this.pbNoticeImg);
            this.groupPrintPageSet.Controls.Add(this.cbNoticeImg);
            this.groupPrintPageSet.Controls.Add(this.txtNotice);
            this.groupPrintPageSet.Controls.Add(this.cbNotice);
            this.groupPrintPageSet.Controls.Add(this.cbLogo);
            this.groupPrintPageSet.Controls.Add(this.labFontName);
            this.groupPrintPageSet.Controls.Add(this.cbPrintFontName);
            this.groupPrintPageSet.Location = new System.Drawing.Point(10, 297);
            this.groupPrintPageSet.Name = "groupPrintPageSet";
            this.groupPrintPageSet.Size = new System.Drawing.Size(422, 296);
            this.groupPrintPageSet.TabIndex = 1;
            this.groupPrintPageSet.TabStop = false;
            this.groupPrintPageSet.Text = "页面设置";
            // 
            // cmbPaperWidthAllSet
            // 
            this.cmbPaperWidthAllSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaperWidthAllSet.FormattingEnabled = true;
            this.cmbPaperWidthAllSet.Items.AddRange(new object[] {
            "58",
            "80"});
            this.cmbPaperWidthAllSet.Location = new System.Drawing.Point(98, 197);
            this.cmbPaperWidthAllSet.Name = "cmbPaperWidthAllSet";
            this.cmbPaperWidthAllSet.Size = new System.Drawing.Size(80, 25);
            this.cmbPaperWidthAllSet.TabIndex = 18;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(16, 202);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(80, 17);
            this.label40.TabIndex = 17;
            this.label40.Text = "打印机宽度：";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.ForeColor = System.Drawing.Color.Red;
            this.label24.Location = new System.Drawing.Point(281, 57);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(98, 17);
            this.label24.TabIndex = 16;
            this.label24.Text = "请上传180宽JPG";
            // 
            // labFontName
            // 
            this.labFontName.AutoSize = true;
            this.labFontName.Location = new System.Drawing.Point(16, 243);
            this.labFontName.Name = "labFontName";
            this.labFontName.Size = new System.Drawing.Size(80, 17);
            this.labFontName.TabIndex = 17;
            this.labFontName.Text = "小票字体：";
            // 
            // cbPrintFontName
            // 
            this.cbPrintFontName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbPrintFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrintFontName.FormattingEnabled = true;
            this.cbPrintFontName.Location = new System.Drawing.Point(98, 240);
            this.cbPrintFontName.Name = "cbPrintFontName";
            this.cbPrintFontName.Size = new System.Drawing.Size(150, 20);
            this.cbPrintFontName.TabIndex = 23;
            // 
            // lblPrintLine2
            // 
            this.lblPrintLine2.AutoSize = true;
            this.lblPrintLine2.Location = new System.Drawing.Point(311, 24);
            this.lblPrintLine2.Name = "lblPrintLine2";
            this.lblPrintLine2.Size = new System.Drawing.Size(20, 17);
            this.lblPrintLine2.TabIndex = 13;
            this.lblPrintLine2.Text = "行";
            this.lblPrintLine2.Visible = false;
            // 
            // lblPrintLine1
            // 
            this.lblPrintLine1.AutoSize = true;
            this.lblPrintLine1.Location = new System.Drawing.Point(218, 24);
            this.lblPrintLine1.Name = "lblPrintLine1";
            this.lblPrintLine1.Size = new System.Drawing.Size(35, 17);
            this.lblPrintLine1.TabIndex = 12;
            this.lblPrintLine1.Text = "打印:";
            this.lblPrintLine1.Visible = false;
            // 
            // cbPrintLineNum
            // 
            this.cbPrintLineNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrintLineNum.FormattingEnabled = true;
            this.cbPrintLineNum.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.cbPrintLineNum.Location = new System.Drawing.Point(255, 21);
            this.cbPrintLineNum.Name = "cbPrintLineNum";
            this.cbPrintLineNum.Size = new System.Drawing.Size(53, 25);
            this.cbPrintLineNum.TabIndex = 11;
            this.cbPrintLineNum.Visible = false;
            // 
            // cbPrintLine
            // 
            this.cbPrintLine.AutoSize = true;
            this.cbPrintLine.Location = new System.Drawing.Point(113, 23);
            this.cbPrintLine.Name = "cbPrintLine";
            this.cbPrintLine.Size = new System.Drawing.Size(99, 21);
            this.cbPrintLine.TabIndex = 10;
            this.cbPrintLine.Text = "末尾打印空行";
            this.cbPrintLine.UseVisualStyleBackColor = true;
            // 
            // pbNoticeImg
            // 
            this.pbNoticeImg.ImageLocation = "";
            this.pbNoticeImg.Location = new System.Drawing.Point(182, 83);
            this.pbNoticeImg.Name = "pbNoticeImg";
            this.pbNoticeImg.Size = new System.Drawing.Size(204, 99);
            this.pbNoticeImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbNoticeImg.TabIndex = 8;
            this.pbNoticeImg.TabStop = false;
            // 
            // cbNoticeImg
            // 
            this.cbNoticeImg.AutoSize = true;
            this.cbNoticeImg.Checked = true;
            this.cbNoticeImg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbNoticeImg.Location = new System.Drawing.Point(184, 56);
            this.cbNoticeImg.Name = "cbNoticeImg";
            this.cbNoticeImg.Size = new System.Drawing.Size(99, 21);
            this.cbNoticeImg.TabIndex = 7;
            this.cbNoticeImg.Text = "尾页公告图片";
            this.cbNoticeImg.UseVisualStyleBackColor = true;
            // 
            // txtNotice
            // 
            this.txtNotice.Location = new System.Drawing.Point(15, 83);
            this.txtNotice.Multiline = true;
            this.txtNotice.Name = "txtNotice";
            this.txtNotice.Size = new System.Drawing.Size(154, 99);
            this.txtNotice.TabIndex = 5;
            this.txtNotice.Text = "说明：一行14个汉字，使用回车换行";
            // 
            // cbNotice
            // 
            this.cbNotice.AutoSize = true;
            this.cbNotice.Location = new System.Drawing.Point(15, 53);
            this.cbNotice.Name = "cbNotice";
            this.cbNotice.Size = new System.Drawing.Size(99, 21);
            this.cbNotice.TabIndex = 4;
            this.cbNotice.Text = "打印尾页公告";
            this.cbNotice.UseVisualStyleBackColor = true;
            // 
            // cbLogo
            // 
            this.cbLogo.AutoSize = true;
            this.cbLogo.Location = new System.Drawing.Point(15, 23);
            this.cbLogo.Name = "cbLogo";
            this.cbLogo.Size = new System.Drawing.Size(86, 21);
            this.cbLogo.TabIndex = 3;
            this.cbLogo.Text = "打印LOGO";
            this.cbLogo.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkIsMemberCustomer);
            this.groupBox1.Controls.Add(this.chkIsMemberShoper);
            this.groupBox1.Location = new System.Drawing.Point(10, 245);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(421, 59);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "会员管理小票设置";
            this.groupBox1.Visible = false;
            // 
            // chkIsMemberCustomer
            // 
            this.chkIsMemberCustomer.AutoSize = true;
            this.chkIsMemberCustomer.Location = new System.Drawing.Point(15, 22);
            this.chkIsMemberCustomer.Name = "chkIsMemberCustomer";
            this.chkIsMemberCustomer.Size = new System.Drawing.Size(87, 21);
            this.chkIsMemberCustomer.TabIndex = 0;
            this.chkIsMemberCustomer.Text = "打印顾客联";
            this.chkIsMemberCustomer.UseVisualStyleBackColor = true;
            // 
            // chkIsMemberShoper
            // 
            this.chkIsMemberShoper.AutoSize = true;
            this.chkIsMemberShoper.Location = new System.Drawing.Point(140, 22);
            this.chkIsMemberShoper.Name = "chkIsMemberShoper";
            this.chkIsMemberShoper.Size = new System.Drawing.Size(87, 21);
            this.chkIsMemberShoper.TabIndex = 1;
            this.chkIsMemberShoper.Text = "打印商户联";
            this.chkIsMemberShoper.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label51);
            this.groupBox7.Controls.Add(this.txtjiesuan);
            this.groupBox7.Controls.Add(this.label52);
            this.groupBox7.Controls.Add(this.label57);
            this.groupBox7.Controls.Add(this.txtReceivablesKey);
            this.groupBox7.Controls.Add(this.label56);
            this.groupBox7.Controls.Add(this.txtShoper);
            this.groupBox7.Controls.Add(this.txtCustomer);
            this.groupBox7.Controls.Add(this.cbBarcode);
            this.groupBox7.Controls.Add(this.cmbBarcode);
            this.groupBox7.Controls.Add(this.cbShopName);
            this.groupBox7.Controls.Add(this.txtPrintHeader);
            this.groupBox7.Controls.Add(this.cbPrintHeader);
            this.groupBox7.Controls.Add(this.label33);
            this.groupBox7.Controls.Add(this.txtQuickPrintLastCashKey);
            this.groupBox7.Controls.Add(this.label32);
            this.groupBox7.Controls.Add(this.cbCustomer);
            this.groupBox7.Controls.Add(this.cbShoper);
            this.groupBox7.Controls.Add(this.cbCode);
            this.groupBox7.Location = new System.Drawing.Point(10, 82);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(422, 203);
            this.groupBox7.TabIndex = 2;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "收款小票设置";
            // 
            // txtShoper
            // 
            this.txtShoper.Location = new System.Drawing.Point(192, 21);
            this.txtShoper.Name = "txtShoper";
            this.txtShoper.Size = new System.Drawing.Size(66, 23);
            this.txtShoper.TabIndex = 19;
            this.txtShoper.Text = "商户联";
            // 
            // txtCustomer
            // 
            this.txtCustomer.Location = new System.Drawing.Point(63, 21);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.Size = new System.Drawing.Size(66, 23);
            this.txtCustomer.TabIndex = 18;
            this.txtCustomer.Text = "顾客联";
            // 
            // cbBarcode
            // 
            this.cbBarcode.AutoSize = true;
            this.cbBarcode.Location = new System.Drawing.Point(275, 53);
            this.cbBarcode.Name = "cbBarcode";
            this.cbBarcode.Size = new System.Drawing.Size(21, 21);
            this.cbBarcode.TabIndex = 17;
            this.cbBarcode.Text = "";
            this.cbBarcode.UseVisualStyleBackColor = true;
            // 
            // cmbBarcode
            // 
            this.cmbBarcode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBarcode.FormattingEnabled = true;
            this.cmbBarcode.Items.AddRange(new object[] {
            "打印单号条码",
            "打印单号二维码"});
            this.cmbBarcode.Location = new System.Drawing.Point(296, 50);
            this.cmbBarcode.Name = "cmbBarcode";
            this.cmbBarcode.Size = new System.Drawing.Size(113, 25);
            this.cmbBarcode.TabIndex = 11;
            this.cmbBarcode.Visible = true;
            // 
            // cbShopName
            // 
            this.cbShopName.AutoSize = true;
            this.cbShopName.Checked = true;
            this.cbShopName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShopName.Location = new System.Drawing.Point(144, 52);
            this.cbShopName.Name = "cbShopName";
            this.cbShopName.Size = new System.Drawing.Size(99, 21);
            this.cbShopName.TabIndex = 16;
            this.cbShopName.Text = "打印商户名称";
            this.cbShopName.UseVisualStyleBackColor = true;
            // 
            // txtPrintHeader
            // 
            this.txtPrintHeader.Location = new System.Drawing.Point(325, 21);
            this.txtPrintHeader.Name = "txtPrintHeader";
            this.txtPrintHeader.Size = new System.Drawing.Size(82, 23);
            this.txtPrintHeader.TabIndex = 15;
            this.txtPrintHeader.Text = "自定义抬头";
            // 
            // cbPrintHeader
            // 
            this.cbPrintHeader.AutoSize = true;
            this.cbPrintHeader.Location = new System.Drawing.Point(275, 22);
            this.cbPrintHeader.Name = "cbPrintHeader";
            this.cbPrintHeader.Size = new System.Drawing.Size(51, 21);
            this.cbPrintHeader.TabIndex = 14;
            this.cbPrintHeader.Text = "打印";
            this.cbPrintHeader.UseVisualStyleBackColor = true;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(242, 82);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(176, 17);
            this.label33.TabIndex = 5;
            this.label33.Text = "重新打印最近的一笔的交易订单";
            // 
            // txtQuickPrintLastCashKey
            // 
            this.txtQuickPrintLastCashKey.Location = new System.Drawing.Point(122, 79);
            this.txtQuickPrintLastCashKey.Name = "txtQuickPrintLastCashKey";
            this.txtQuickPrintLastCashKey.ReadOnly = true;
            this.txtQuickPrintLastCashKey.Size = new System.Drawing.Size(105, 23);
            this.txtQuickPrintLastCashKey.TabIndex = 4;
            this.txtQuickPrintLastCashKey.Text = "Ctrl+P";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(12, 82);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(104, 17);
            this.label32.TabIndex = 3;
            this.label32.Text = "重打小票快捷键：";
            // 
            // cbCustomer
            // 
            this.cbCustomer.AutoSize = true;
            this.cbCustomer.Location = new System.Drawing.Point(15, 22);
            this.cbCustomer.Name = "cbCustomer";
            this.cbCustomer.Size = new System.Drawing.Size(51, 21);
            this.cbCustomer.TabIndex = 0;
            this.cbCustomer.Text = "打印";
            this.cbCustomer.UseVisualStyleBackColor = true;
            // 
            // cbShoper
            // 
            this.cbShoper.AutoSize = true;
            this.cbShoper.Location = new System.Drawing.Point(144, 22);
            this.cbShoper.Name = "cbShoper";
            this.cbShoper.Size = new System.Drawing.Size(51, 21);
            this.cbShoper.TabIndex = 1;
            this.cbShoper.Text = "打印";
            this.cbShoper.UseVisualStyleBackColor = true;
            // 
            // cbCode
            // 
            this.cbCode.AutoSize = true;
            this.cbCode.Location = new System.Drawing.Point(15, 52);
            this.cbCode.Name = "cbCode";
            this.cbCode.Size = new System.Drawing.Size(99, 21);
            this.cbCode.TabIndex = 2;
            this.cbCode.Text = "打印二维码联";
            this.cbCode.UseVisualStyleBackColor = true;
            // 
            // groupPrinterSet
            // 
            this.groupPrinterSet.Controls.Add(this.lblPrinterConf);
            this.groupPrinterSet.Controls.Add(this.lblPrintTestTip);
            this.groupPrinterSet.Controls.Add(this.lblPrintTest);
            this.groupPrinterSet.Controls.Add(this.cbPrinter);
            this.groupPrinterSet.Controls.Add(this.label1);
            this.groupPrinterSet.Location = new System.Drawing.Point(10, 14);
            this.groupPrinterSet.Name = "groupPrinterSet";
            this.groupPrinterSet.Size = new System.Drawing.Size(421, 62);
            this.groupPrinterSet.TabIndex = 0;
            this.groupPrinterSet.TabStop = false;
            this.groupPrinterSet.Text = "选择打印机";
            // 
            // lblPrinterConf
            // 
            this.lblPrinterConf.AutoSize = true;
            this.lblPrinterConf.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(162)))), ((int)(((byte)(32)))));
            this.lblPrinterConf.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPrinterConf.ForeColor = System.Drawing.Color.White;
            this.lblPrinterConf.Location = new System.Drawing.Point(310, 15);
            this.lblPrinterConf.Name = "lblPrinterConf";
            this.lblPrinterConf.Size = new System.Drawing.Size(68, 17);
            this.lblPrinterConf.TabIndex = 4;
            this.lblPrinterConf.Tag = "save";
            this.lblPrinterConf.Text = "配置打印机";
            // 
            // lblPrintTestTip
            // 
            this.lblPrintTestTip.AutoSize = true;
            this.lblPrintTestTip.Font = new System.Drawing.Font("微软雅黑", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPrintTestTip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(162)))), ((int)(((byte)(32)))));
            this.lblPrintTestTip.Location = new System.Drawing.Point(245, 38);
            this.lblPrintTestTip.Name = "lblPrintTestTip";
            this.lblPrintTestTip.Size = new System.Drawing.Size(154, 16);
            this.lblPrintTestTip.TabIndex = 3;
            this.lblPrintTestTip.Text = "提示:选择打印机后请测试打印";
            // 
            // lblPrintTest
            // 
            this.lblPrintTest.AutoSize = true;
            this.lblPrintTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(162)))), ((int)(((byte)(32)))));
            this.lblPrintTest.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPrintTest.ForeColor = System.Drawing.Color.White;
            this.lblPrintTest.Location = new System.Drawing.Point(249, 15);
            this.lblPrintTest.Name = "lblPrintTest";
            this.lblPrintTest.Size = new System.Drawing.Size(56, 17);
            this.lblPrintTest.TabIndex = 2;
            this.lblPrintTest.Tag = "save";
            this.lblPrintTest.Text = "测试打印";
            // 
            // cbPrinter
            // 
            this.cbPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrinter.FormattingEnabled = true;
            this.cbPrinter.Items.AddRange(new object[] {
            "关闭打印功能"});
            this.cbPrinter.Location = new System.Drawing.Point(87, 26);
            this.cbPrinter.Name = "cbPrinter";
            this.cbPrinter.Size = new System.Drawing.Size(140, 25);
            this.cbPrinter.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "打印机：";
            // 
            // plContentTitle
            // 
            this.plContentTitle.BackColor = System.Drawing.Color.White;
            this.plContentTitle.Controls.Add(this.lblTabPrint);
            this.plContentTitle.Controls.Add(this.lblTabScreenShot);
            this.plContentTitle.Controls.Add(this.lblTabProgram);
            this.plContentTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.plContentTitle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.plContentTitle.Location = new System.Drawing.Point(0, 0);
            this.plContentTitle.Name = "plContentTitle";
            this.plContentTitle.Size = new System.Drawing.Size(450, 38);
            this.plContentTitle.TabIndex = 3;
            // 
            // lblTabPrint
            // 
            this.lblTabPrint.BackColor = System.Drawing.Color.White;
            this.lblTabPrint.Controls.Add(this.lblTabPrintNotify);
            this.lblTabPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTabPrint.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTabPrint.ForeColor = System.Drawing.Color.Black;
            this.lblTabPrint.Location = new System.Drawing.Point(300, 0);
            this.lblTabPrint.Name = "lblTabPrint";
            this.lblTabPrint.Size = new System.Drawing.Size(150, 38);
            this.lblTabPrint.TabIndex = 3;
            this.lblTabPrint.Tag = "3";
            this.lblTabPrint.Text = "打印设置";
            this.lblTabPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTabPrint.Click += new System.EventHandler(this.lblTabPrint_Click);
            // 
            // lblTabPrintNotify
            // 
            this.lblTabPrintNotify.BackColor = System.Drawing.Color.Silver;
            this.lblTabPrintNotify.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblTabPrintNotify.Location = new System.Drawing.Point(0, 37);
            this.lblTabPrintNotify.Name = "lblTabPrintNotify";
            this.lblTabPrintNotify.Size = new System.Drawing.Size(150, 1);
            this.lblTabPrintNotify.TabIndex = 40;
            this.lblTabPrintNotify.Text = "-";
            // 
            // lblTabScreenShot
            // 
            this.lblTabScreenShot.BackColor = System.Drawing.Color.White;
            this.lblTabScreenShot.Controls.Add(this.lblTabScreenShotNotify);
            this.lblTabScreenShot.Controls.Add(this.label7);
            this.lblTabScreenShot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTabScreenShot.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTabScreenShot.ForeColor = System.Drawing.Color.Black;
            this.lblTabScreenShot.Location = new System.Drawing.Point(150, 0);
            this.lblTabScreenShot.Name = "lblTabScreenShot";
            this.lblTabScreenShot.Size = new System.Drawing.Size(150, 38);
            this.lblTabScreenShot.TabIndex = 2;
            this.lblTabScreenShot.Tag = "2";
            this.lblTabScreenShot.Text = "抓屏设置";
            this.lblTabScreenShot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTabScreenShot.Click += new System.EventHandler(this.lblTabScreenShot_Click);
            // 
            // lblTabScreenShotNotify
            // 
            this.lblTabScreenShotNotify.BackColor = System.Drawing.Color.Silver;
            this.lblTabScreenShotNotify.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblTabScreenShotNotify.Location = new System.Drawing.Point(0, 36);
            this.lblTabScreenShotNotify.Name = "lblTabScreenShotNotify";
            this.lblTabScreenShotNotify.Size = new System.Drawing.Size(150, 1);
            this.lblTabScreenShotNotify.TabIndex = 41;
            this.lblTabScreenShotNotify.Text = "-";
            this.lblTabScreenShotNotify.Visible = false;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Silver;
            this.label7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label7.Location = new System.Drawing.Point(0, 37);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(150, 1);
            this.label7.TabIndex = 40;
            this.label7.Text = "-";
            // 
            // lblTabProgram
            // 
            this.lblTabProgram.BackColor = System.Drawing.Color.White;
            this.lblTabProgram.Controls.Add(this.lblTabProgrameNotify);
            this.lblTabProgram.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTabProgram.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTabProgram.ForeColor = System.Drawing.Color.Black;
            this.lblTabProgram.Location = new System.Drawing.Point(0, 0);
            this.lblTabProgram.Name = "lblTabProgram";
            this.lblTabProgram.Size = new System.Drawing.Size(150, 38);
            this.lblTabProgram.TabIndex = 1;
            this.lblTabProgram.Tag = "1";
            this.lblTabProgram.Text = "程序设置";
            this.lblTabProgram.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTabProgram.Click += new System.EventHandler(this.lblTabProgram_Click);
            // 
            // lblTabProgrameNotify
            // 
            this.lblTabProgrameNotify.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(171)))), ((int)(((byte)(35)))));
            this.lblTabProgrameNotify.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblTabProgrameNotify.Location = new System.Drawing.Point(0, 36);
            this.lblTabProgrameNotify.Name = "lblTabProgrameNotify";
            this.lblTabProgrameNotify.Size = new System.Drawing.Size(150, 2);
            this.lblTabProgrameNotify.TabIndex = 41;
            this.lblTabProgrameNotify.Text = "-";
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.lblCancel);
            this.pnlFooter.Controls.Add(this.lblSave);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 541);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(450, 59);
            this.pnlFooter.TabIndex = 7;
            // 
            // lblCancel
            // 
            this.lblCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(106)))), ((int)(((byte)(106)))));
            this.lblCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCancel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCancel.ForeColor = System.Drawing.Color.White;
            this.lblCancel.Location = new System.Drawing.Point(347, 7);
            this.lblCancel.Name = "lblCancel";
            this.lblCancel.Size = new System.Drawing.Size(85, 32);
            this.lblCancel.TabIndex = 8;
            this.lblCancel.Tag = "cancel";
            this.lblCancel.Text = "取 消";
            this.lblCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSave
            // 
            this.lblSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(162)))), ((int)(((byte)(32)))));
            this.lblSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSave.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSave.ForeColor = System.Drawing.Color.White;
            this.lblSave.Location = new System.Drawing.Point(246, 7);
            this.lblSave.Name = "lblSave";
            this.lblSave.Size = new System.Drawing.Size(85, 32);
            this.lblSave.TabIndex = 7;
            this.lblSave.Tag = "save";
            this.lblSave.Text = "保 存";
            this.lblSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(242, 118);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(104, 17);
            this.label51.TabIndex = 22;
            this.label51.Text = "按键直接进行结算";
            // 
            // txtjiesuan
            // 
            this.txtjiesuan.Location = new System.Drawing.Point(122, 115);
            this.txtjiesuan.Name = "txtjiesuan";
            this.txtjiesuan.ReadOnly = true;
            this.txtjiesuan.Size = new System.Drawing.Size(105, 23);
            this.txtjiesuan.TabIndex = 21;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(12, 118);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(80, 17);
            this.label52.TabIndex = 20;
            this.label52.Text = "结算快捷键：";
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(12, 153);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(80, 17);
            this.label57.TabIndex = 22;
            this.label57.Text = "收款快捷查询：";
            // 
            // txtReceivablesKey
            // 
            this.txtReceivablesKey.Location = new System.Drawing.Point(122, 153);
            this.txtReceivablesKey.Name = "txtReceivablesKey";
            this.txtReceivablesKey.ReadOnly = true;
            this.txtReceivablesKey.Size = new System.Drawing.Size(105, 23);
            this.txtReceivablesKey.TabIndex = 23;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(242, 153);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(104, 17);
            this.label56.TabIndex = 22;
            this.label56.Text = "快速查询订单";
            // 
            // SettingFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(450, 600);
            this.Controls.Add(this.plContentContainer);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.plTitle);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SettingFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "软件系统设置";
            this.Load += new System.EventHandler(this.FormLoad);
            this.plTitle.ResumeLayout(false);
            this.plTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            this.plContentContainer.ResumeLayout(false);
            this.pnlContentPrograme.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.gbFixedQRCodePaymentSet.ResumeLayout(false);
            this.gbFixedQRCodePaymentSet.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupSettlementNotify.ResumeLayout(false);
            this.groupSettlementNotify.PerformLayout();
            this.groupSingleVoucher.ResumeLayout(false);
            this.groupSingleVoucher.PerformLayout();
            this.groupProxy.ResumeLayout(false);
            this.groupProxy.PerformLayout();
            this.groupService.ResumeLayout(false);
            this.groupService.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupWindowShow.ResumeLayout(false);
            this.groupWindowShow.PerformLayout();
            this.plFixeQRCodeSet_child.ResumeLayout(false);
            this.plFixeQRCodeSet_child.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nsPayCompAction)).EndInit();
            this.pnlContentScreenShot.ResumeLayout(false);
            this.pnlContentScreenShot.PerformLayout();
            this.groupFormHanle.ResumeLayout(false);
            this.groupFormHanle.PerformLayout();
            this.groupScreenShot.ResumeLayout(false);
            this.pnlScreenShot.ResumeLayout(false);
            this.pnlScreenShot.PerformLayout();
            this.groupSerialPort.ResumeLayout(false);
            this.groupSerialPort.PerformLayout();
            this.groupUToU.ResumeLayout(false);
            this.groupUToU.PerformLayout();
            this.groupIntelligent.ResumeLayout(false);
            this.pnlIntelligent.ResumeLayout(false);
            this.pnlIntelligent.PerformLayout();
            this.pnlContentPrint.ResumeLayout(false);
            this.groupPrintPageSet.ResumeLayout(false);
            this.groupPrintPageSet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbNoticeImg)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupPrinterSet.ResumeLayout(false);
            this.groupPrinterSet.PerformLayout();
            this.plContentTitle.ResumeLayout(false);
            this.lblTabPrint.ResumeLayout(false);
            this.lblTabScreenShot.ResumeLayout(false);
            this.lblTabProgram.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
