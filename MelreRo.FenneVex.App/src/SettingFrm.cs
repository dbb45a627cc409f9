/*
 * Implements a borderless settings window whose constructor builds the designer controls, applies
 * startup styling and wires focus handlers, then subscribes to the shared ColorService so the
 * window follows application colour changes. The printer list can be rebuilt at any time through
 * binds, which keeps the user's current choice when it is still valid. The print-header text box
 * shows a grey placeholder when empty, and the public textboxHasText flag records whether the box
 * holds real text or that placeholder. The Enter and Leave handlers both read and write this flag,
 * so any code that fills the box must keep the flag in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Imaging;
using MelreRo.FenneVex.Common;
using static MelreRo.FenneVex.Common.Win32Api;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Resources;
using MelreRo.FenneVex.App.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using Newtonsoft.Json;
using MelreRo.FenneVex.App.Controls;

namespace MelreRo.FenneVex.App
{
    public partial class SettingFrm : Form
    {
        /// <summary>
        /// Window handle passed in by the creator of the form, kept as given.
        /// </summary>
        private IntPtr _mainHandle;
        private IntPtr _intptr = IntPtr.Zero;
        private IntPtr _intptr1 = IntPtr.Zero;
        private RECT _rect = new RECT();
        private RECT _rect1 = new RECT();
        private IWinformNotifyService _winformNotifyService;
		/// <summary>
		/// True when txtPrintHeader holds real user text, false when it shows the grey "自定义联"
		/// placeholder. It starts false, so code that loads a saved header into the box must set
		/// this to true, or the first Enter will erase the loaded text.
		/// </summary>
		public bool textboxHasText;
        protected List<dynamic> findWindowHandleInfo;
        protected List<dynamic> findTextHandleInfo;
        /// <summary>
        /// Buffer sized in the constructor to 256 bytes.
        /// </summary>
        private byte[] m_byTextBuffer;
        private POINT GetMoneyHanle_pt;
        private FrmShowRect m_frmRect;
        private Bitmap OcrHandleImage;
        private static SettingFrm form;
        private int _formX;
        private int _formY;
        private Point _mPoint;
        public event EditMqttConfigDelt EditMqttConfigEvn;

        #region 控件

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Timer timer1;
        private Panel plTitle;
        private Label lblApplicationName;
        private PictureBox pbClose;
        private Panel plContentContainer;
        private LabelEx lblTabProgram;
        private Panel plContentTitle;
        private LabelEx lblTabPrint;
        private Label lblTabPrintNotify;
        private Label lblTabProgrameNotify;
        private Panel pnlFooter;
        private Label lblCancel;
        private Label lblSave;
        private Panel pnlContentPrograme;
        private GroupBox groupService;
        private GroupBox groupBox6;
        private Label lblDz2;
        private Label label18;
        private TextBox txtLfSecKey;
        private TextBox txtLfKey;
        private Label label9;
        private Label label16;
        private GroupBox groupBox5;
        private Label lblDz1;
        private Label label10;
        private TextBox txtSecKey;
        private TextBox txtKey;
        private Label label14;
        private Label label15;
        private Label label12;
        private ComboBox cbTimeOut;
        private Label label11;
        private GroupBox groupWindowShow;
        private CheckBox cbIsAutoStart;
        private CheckBox cbIsAnotherScreen;
        private CheckBox cbIsSuperficialForm;
        private CheckBox cbIsTopMost;
        private CheckBox cbIsStartMin;
        private Panel pnlContentPrint;
        private GroupBox groupBox7;
        private CheckBox cbCustomer;
        private CheckBox cbShoper;
        private CheckBox cbCode;
        private GroupBox groupPrintPageSet;
        private TextBox txtPrintHeader;
        private CheckBox cbPrintHeader;
        private Label lblPrintLine2;
        private Label lblPrintLine1;
        private ComboBox cbPrintLineNum;
        private CheckBox cbPrintLine;
        private PictureBox pbNoticeImg;
        private CheckBox cbNoticeImg;
        private TextBox txtNotice;
        private CheckBox cbNotice;
        private CheckBox cbLogo;
        private GroupBox groupPrinterSet;
        private Label lblPrintTestTip;
        private Label lblPrintTest;
        private ComboBox cbPrinter;
        private Label label1;
        private Label label2;
        private Label proname;
        private ComboBox cbFontLibType;
        private ComboBox cbproname;
        private GroupBox groupScreenShot;
        private GroupBox groupIntelligent;
        private Label label21;
        private TextBox txtScreenBossKey;
        private Label label20;
        private Label label13;
        private TextBox txtXYWH;
        private Label label4;
        private Label label8;
        private TextBox txtQuickKey;
        private Label label3;
        private Label lblprotip;
        private GroupBox groupProxy;
        private Label label6;
        private Label label5;
        private TextBox txtProxyAddress;
        private TextBox txtProxyPort;
        private LabelEx lblTabScreenShot;
        private Label label7;
        private Panel pnlContentScreenShot;
        private Label lblTabScreenShotNotify;
        private GroupBox groupSingleVoucher;
        private RadioButton radioSingleVoucherYes;
        private Label label22;
        private RadioButton radioSingleVoucherNo;
        private Label label23;
        private Label label24;
        private Panel pnlScreenShot;
        private Panel pnlIntelligent;
        private Label lblType;
        private ComboBox cmbDistinguishMode;
        private Label lblScanSerialPorts;
        private Label lblRefreshPorts;
        private Label lblRefreshProc;
        private GroupBox groupBox1;
        private CheckBox chkIsMemberCustomer;
        private CheckBox chkIsMemberShoper;
        private GroupBox groupSettlementNotify;
        private Label label19;
        private RadioButton radioSettlementNotifyYes;
        private Label label17;
        private RadioButton radioSettlementNotifyNo;
        private RadioButton radioSettlementNotifyNo1;
        private GroupBox groupSerialPort;
        private GroupBox groupUToU;
        private ComboBox cmbReadPort;
        private ComboBox cmbUToUPort;
        private Label label28;
        private ComboBox cmbReceivePort;
        private Label label27;
        private Label label26;
        private Label label25;
        private Label lblReadTest;
        private CheckBox chkUseCustomScreen;
        private CheckBox chkUseCustomScreen1;
        private ComboBox cmbCustomScreenPort;
        private ComboBox cmbCustomScreenPort1;
        private Label label29;
        private Label label31;
        private Label label30;
        private ComboBox cmbCustomScreenBaudRate;
        private ComboBox cmbCustomScreenBaudRate1;
        private Label lblTestCash;
        private Label lblTestChange;
        private Label lblTestTotal;
        private Label lblTestPrice;
        private Label label32;
        private TextBox txtQuickPrintLastCashKey;
        private Label label33;
        private Label label34;
        private LinkLabel linkVirtualSoft;
        private TextBox txtShoper;
        private TextBox txtCustomer;
        private CheckBox cbBarcode;
        private ComboBox cmbBarcode;
        private CheckBox cbShopName;
        private ComboBox cbServer;
        private Label label35;
        private Label label36;
        private TextBox txtMemberPayKey;
        private Label label37;
        private CheckBox cbSingleVoucherQuick;
        private CheckBox cbautoupdate;
        private TextBox txtPayCompleteTaskList;
        private Label label38;
        private Label lblTaskEdit;
        private Label lblPayCompAction;
        private NumericUpDown nsPayCompAction;
        private Label lblPayCompActionUnit;
        private GroupBox groupBox2;
        private RadioButton radioDiscountNo;
        private RadioButton radioDiscountYes;
        private Label label39;
        private LabelBorderEx lbxCheckIntnetConnStatue;
        private ComboBox cmbPaperWidthAllSet;
        private Label label40;
        private GroupBox groupBox3;
        private RadioButton radioLongTouchNo;
        private RadioButton radioLongTouchYes;
        private Label label41;
        private CheckBox cbbIdentifying;
        private Label label42;
        private Label lblSyncGoods;
        private Label label43;
        private Label lblPrinterConf;
        private TextBox txtAddGoodsKey;
        private Label label46;
        private Label label45;
        private CheckBox ccbAutoGoodNo;
        private Label label44;
        private PictureBox piclScreenDistinguishResultImage;
        private Label label48;
        private TextBox txtTestGetScreenPointTest;
        private Label label47;
        private Label lblGetScreenPoint;
        private GroupBox groupFormHanle;
        private Label lblHanleMsg;
        private Label lblGetMoneyHanle;
        private Label lblGetTextHanle;
        private Label lblGetMoneyFromHanle;
        private Label lblGetTextFromHanle;
        private TextBox txtFormHanleMoney;
        private TextBox txtFormHanleText;
        private Label label50;
        private Label label55;
        private Label label49;
        private GroupBox groupBox4;
        private RadioButton rbPayActionCash3;
        private RadioButton rbPayActionQrCode2;
        private RadioButton rbPayActionCamera1;
        private RadioButton rbPayActionDefault0;
        private Label label51;
        private TextBox txtjiesuan;
        private TextBox txtReceivablesKey;
        private Label label52;
        private Label label53;
        private Label label54;
        private Label label57;
        private Label label56;
        private CheckBox ckOcrMoneyCorrectDecimalPoint;
        private ComboBox cbOcrMoneyDecimalPointLength;
        private Label label58;
        private LinkLabel likLookOCRHadelIamge;
        private Label labFontName;
        private ComboBox cbPrintFontName;
        private GroupBox gbFixedQRCodePaymentSet;
        private CheckBox ckbFiexdQRCodeVoucher_Customer;
        private CheckBox ckbFiexdQRCodeVoucher_Shop;
        private CheckBox ckbPlayFiexdQRCodeVoice;
        private Label labFiexdQRCodeVoucherInfo;
        private CheckBox ckbOpenRecvieFixedQRCodePushMsg;
        private TextBox txtFiexdQRCodeVoucher_CustomerTitle;
        private CheckBox ckbFiexdQRCodeVoucher_UserDefined;
        private Panel plFixeQRCodeSet_child;
        private CheckBox ckbFiexdQRCode_ShowInfor;

        #endregion

        #region 构造函数

        /// <summary>
        /// Requires a handle supplied by the caller, which is stored unchanged in _mainHandle.
        /// </summary>
        public SettingFrm(IntPtr mainHandle)
        {
            // InitializeComponent must come first, because InitStyle and InitEvent reach designer
            // controls such as pbClose and the group boxes, which would still be null.
            InitializeComponent();
            InitStyle();   //初始化样式 
            InitEvent();   //初始化事件
            ShowInTaskbar = false;
            _mainHandle = mainHandle;
            _winformNotifyService = new WinformNotifyService();
            InitControlColor();
            // ColorService.Instance is a shared singleton, so its event keeps a reference to this
            // form for as long as the handler stays attached.
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
            // Detaching on Disposed stops the singleton from holding the closed form alive and
            // from calling the handler on a disposed window.
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
            // These handlers produce the placeholder behaviour of the header box; see
            // txtPrintHeader_Leave and txtPrintHeader_Enter.
            txtPrintHeader.Leave += new EventHandler(txtPrintHeader_Leave);
            txtPrintHeader.Enter += new EventHandler(txtPrintHeader_Enter);

            m_byTextBuffer = new byte[256];
        }
        #endregion

        #region 属性
        /// <summary>
        /// Adds the Win32 CS_DROPSHADOW class style (0x00020000) to the window class, which gives
        /// the form a drop shadow.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams; cp.ClassStyle |= 0x00020000; return cp;
            }
        }

        #endregion

        #region 事件

        private void InitStyle()
        {
            // The close button's Tag must be a non-null format string with a {0} slot. For
            // example, a Tag of "close_{0}" would load the image named "close_normal". A null Tag
            // throws here.
            pbClose.Image = ImagesContainer.GetImage(string.Format(pbClose.Tag.ToString(), "normal"));
            // Both content panels are given the same Name, so anything that looks up controls by
            // the name "plContent" matches either panel.
            pnlContentPrograme.Name = "plContent";
            pnlContentPrint.Name = "plContent";

            // Only the value 1 hides the single-voucher option. Any other MS_ALI_C value shows it,
            // and the config must already be loaded in GlobalCacheService when the form is built.
            if (GlobalCacheService.Instance.ShopConfig.MS_ALI_C == 1)
            {
                groupSingleVoucher.Visible = false;
            }
            else
            {
                groupSingleVoucher.Visible = true;
            }

            // Runs after the visibility choice above, and moves the groups up relative to their
            // designer positions.
            ThenHeight();

            // Offsets the connection-status label's text 3 pixels from the top and left of its
            // border.
            lbxCheckIntnetConnStatue.WordPaddingTop = 3;
            lbxCheckIntnetConnStatue.WordPaddingLeft = 3;

            txtTestGetScreenPointTest.Font = new Font("微软雅黑", 10, FontStyle.Regular);
        }
        /// <summary>
        /// 上移分组位置
        /// </summary>
        private void ThenHeight()
        {
            // Each call moves these four groups 40 pixels higher, relative to where they are now.
            // A second call would move them to 80 pixels above the designer layout, so this must
            // run once per form instance, as it does from InitStyle.
            groupScreenShot.Top -= 40;
            groupSerialPort.Top -= 40;
            groupIntelligent.Top -= 40;
            groupUToU.Top -= 40;
        }




        /// <summary>
        /// 重新绑定
        /// </summary>
        public void binds()
        {
            // The current selection is read before the list is cleared, because clearing the items
            // can reset the combo's text.
            string printNamr = string.Empty;
            printNamr = cbPrinter.Text;
            cbPrinter.Items.Clear();
            // The "close printing" entry is added first so it always sits at index 0, ahead of the
            // printers that InitSystemPrinter adds.
            cbPrinter.Items.Add("关闭打印功能");
            InitSystemPrinter();
            // Restores the earlier choice against the refreshed list, or falls back to the
            // close-printing entry when nothing usable is left.
            selectPrewFoucs(printNamr);

        }
        /// <summary>
        /// 选择打印机
        /// </summary>
        /// <param name="printNamr"></param>
        private void selectPrewFoucs(string printNamr)
        {
            // Setting Text tries to restore the saved printer name on the rebuilt list.
            cbPrinter.Text = printNamr;
            // When the name is empty, for example on first use with nothing chosen yet, the combo
            // shows the close-printing option instead of a blank entry.
            if (string.IsNullOrEmpty(cbPrinter.Text))
            {
                cbPrinter.Text = "关闭打印功能";
            }
        }
        #endregion

        #region ----打印机参数设置---- 
        /// <summary>
        /// 小票头部内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void txtPrintHeader_Leave(object sender, EventArgs e)
        {
            // Only a truly empty string brings back the placeholder; whitespace-only text counts
            // as real text and sets the flag to true.
            if (string.IsNullOrEmpty(txtPrintHeader.Text))
            {
                // Placeholder text, shown in light grey so it reads as a hint. Any code that reads
                // txtPrintHeader.Text must check textboxHasText so it does not store "自定义联" as a
                // real header.
                txtPrintHeader.Text = "自定义联";
                txtPrintHeader.ForeColor = System.Drawing.Color.LightGray;
                textboxHasText = false;
                return;
            }
            else
            {
                textboxHasText = true;
            }
        }
        /// <summary>
        /// 小票头部内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void txtPrintHeader_Enter(object sender, EventArgs e)
        {
            // Clears the box only when it shows the placeholder, so real text the user typed
            // earlier survives moving focus in and out.
            if (!textboxHasText)
            {
                txtPrintHeader.Text = "";
            }
            // Text is always black while editing, and the flag is set to true so the text is kept
            // even if the user types nothing. Leave then decides again from the actual content.
            txtPrintHeader.ForeColor = System.Drawing.Color.Black;
            textboxHasText = true;
        }

        #endregion
    }
}
