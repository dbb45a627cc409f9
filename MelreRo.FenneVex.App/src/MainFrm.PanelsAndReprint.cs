/*
 * Manages several side features of the main form: a transparent overlay window laid behind the
 * main window, a side panel that shows a QR code, an updater launcher, a background loop that
 * reloads system notifications, a reprint of the most recent cash order, and a quick-recognition
 * flow that reads an amount from the screen. The QR panel first tries a cached image file and
 * otherwise subscribes to WSDService and asks it to load, building the image when the data
 * arrives. Reprinting runs on its own background thread, refreshes the local order from the server
 * status, saves it, then prints, and uses Invoke to show messages on the UI thread. Quick
 * recognition depends on order: ScreenOutPic writes the capture to ScreenPicTarget before the OCR
 * call reads that same file.
 */
using MelreRo.FenneVex.App.Common;
using MelreRo.FenneVex.App.Controls;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using MelreRo.FenneVex.Module.MobilePay;
using MelreRo.FenneVex.Ocr;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Resources;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LFMessageBox = MelreRo.FenneVex.App.Controls.LFMessageBox;



namespace MelreRo.FenneVex.App
{
    public partial class MainFrm : BaseForm, IAppContext , IPluginFormHolder, IMessageFilter
    {
        /// <summary>
        /// 功能：生成一层背景图，并且不会对鼠标等造成阻碍影响。
        /// 说明：为了确保用户不受互斥的操作影响,比如面对点击某下载的图 1.大图显示 2.图片直接下载到本地。
        /// </summary>
        public void SetOpaqueLayerFrmShow()
        {
            // A new layer is built only when none exists or the previous one was disposed, so
            // repeated calls don't stack overlays; a live layer is left untouched and is not
            // repositioned.
            if (_opaqueLayerFrm == null || _opaqueLayerFrm.IsDisposed)
            {
                _opaqueLayerFrm = new OpaqueLayerFrm();
                // Show(this) makes the layer owned by the main form; its bounds are copied after
                // showing so it covers the main window's rectangle at call time, and SendToBack
                // moves it to the back of the window order.
                _opaqueLayerFrm.Show(this);

                _opaqueLayerFrm.Location = this.Location;
                _opaqueLayerFrm.Width = this.Width;
                _opaqueLayerFrm.Height = this.Height;
                _opaqueLayerFrm.SendToBack();
            }
        }
        /// <summary>
        /// 移除图层
        /// </summary>
        public void SetOpaqueLayerFrmHide()
        {
            // TopMost is reset from FixStatus before the layer goes, so the main window's topmost
            // state follows that setting again.
            this.TopMost = FixStatus;
            if (_opaqueLayerFrm != null)
            {
                // The field keeps the disposed form; SetOpaqueLayerFrmShow sees IsDisposed and
                // builds a fresh layer on its next call.
                _opaqueLayerFrm.Close();
                _opaqueLayerFrm.Dispose();
            }
        }

        /// <summary>
        /// Returns the field itself, so callers read and change the same plugin form map the main
        /// form uses.
        /// </summary>
        public Dictionary<string, BaseForm> GetPluginForms()
        {
            return _plugInForms;
        }

        #region 给力团服务

        /// <summary>
        /// 显示微商电页面
        /// </summary>
        /// <param name="show">true为显示微商电 false为关闭微商电</param>
        private void ShowWSDPanel(bool show)
        {
            // The two layouts are fixed pixels: shown, the info box moves up to y 420 and grows to
            // 140 high while the about container drops to y 64; hidden, the box sits at y 484 with
            // height 76 and the container returns to y 0. Both layouts end at y 560 (420+140 and
            // 484+76).
            this.lblWSD.Visible = show;
            if (show)
            {
                this.plProgramInfo.Location = new Point(0, 420);
                this.plProgramInfo.Size = new Size(112, 140);
                this.pnlAboutContainer.Location = new Point(0, 64);
            }
            else
            {
                this.plProgramInfo.Location = new Point(0, 484);
                this.plProgramInfo.Size = new Size(112, 76);
                this.pnlAboutContainer.Location = new Point(0, 0);
            }
        }

        private void lblWSD_Click(object sender, EventArgs e)
        {
            ShowWSDContent(true);
        }

        private void lblWSDClose_Click(object sender, EventArgs e)
        {
            ShowWSDContent(false);
        }

        private void ShowWSDContent(bool show)
        {
            lblWSDClose.Visible = show;
            this.pnlWSDContent.Visible = show;
            // Unsubscribing on every call keeps the handler attached at most once; removing a
            // handler that isn't attached does nothing, and it is only added back below when a
            // fresh load is needed.
            WSDService.Instance.OnDataLoadCompeleted -= new EventHandler<WSDServiceEventArgs>(Instance_OnDataLoadCompeleted);
            if (show)
            {
                // Stays true unless a cached QR file exists and loads, in which case no server
                // request is made.
                bool isReq = true;
                if (!string.IsNullOrEmpty(GlobalCacheService.Instance.WSDQrCodeSavePath))
                {
                    if (File.Exists(GlobalCacheService.Instance.WSDQrCodeSavePath))
                    {
                        // Image.FromFile keeps the file locked while the image lives;
                        // pictureProcess disposes this source, which releases the file for
                        // ClearWSDQRCodeFile.
                        Image image = Image.FromFile(GlobalCacheService.Instance.WSDQrCodeSavePath);
                        if (image != null)
                        {
                            image = pictureProcess(image, lblWSDQRcode.Width, lblWSDQRcode.Height);

                            lblWSDQRcode.Image = image;

                            isReq = false;
                        }
                    }
                }

                if (isReq)
                {
                    WSDService.Instance.OnDataLoadCompeleted += new EventHandler<WSDServiceEventArgs>(Instance_OnDataLoadCompeleted);
                    WSDService.Instance.LoadData();
                }
            }
            else
            {
                // Because the handler was removed above, a load that completes after the panel
                // closes no longer updates the label.
                WSDService.Instance.StopLoadData();
            }
        }

        /// <summary>
        /// Success needs Status 1 plus non-empty JSON holding qrcode_url; the URL is rendered to a
        /// QR image, with the cache path that ShowWSDContent reads passed along. Any other outcome
        /// shows e.Info, or a default failure text when Info is empty.
        /// </summary>
        private void Instance_OnDataLoadCompeleted(object sender, WSDServiceEventArgs e)
        {
            bool isSuccess = false;
            if (e.Status == 1 && !string.IsNullOrEmpty(e.Data))
            {
                // JObject.Parse throws on text that isn't a JSON object; nothing here catches it.
                JObject jdata = JObject.Parse(e.Data);
                if (jdata != null && jdata["qrcode_url"] != null)
                {
                    Image image = FenneVex.Common.QrCodeHelper.QrCodeImageUtil.CreateQrImage(jdata["qrcode_url"].ToString(), null, GlobalCacheService.Instance.WSDQrCodeSavePath);

                    image = pictureProcess(image, lblWSDQRcode.Width, lblWSDQRcode.Height);

                    lblWSDQRcode.Image = image;

                    isSuccess = true;
                }
            }

            if (!isSuccess)
            {
                string msg = e.Info;
                if (string.IsNullOrEmpty(msg))
                {
                    msg = "二维码生成失败";
                }

                LFMessageBox.Show(msg);
            }
        }

        /// <summary>
        /// Draws the source stretched onto a new bitmap of exactly targetWidth by targetHeight,
        /// e.g. a 300x300 image into a 150x150 label is halved with nothing cropped, and aspect
        /// ratio is not kept when the shapes differ. The source is disposed, so callers must use
        /// only the returned bitmap; any exception yields null.
        /// </summary>
        public Image pictureProcess(Image sourceImage, int targetWidth, int targetHeight)
        {
            try
            {
                var format = sourceImage.RawFormat;

                Bitmap bitmap = new Bitmap(targetWidth, targetHeight);
                Graphics graphics = Graphics.FromImage(bitmap);
                // The white fill shows through transparent parts of the source image.
                graphics.Clear(Color.White);
                graphics.DrawImage(sourceImage, 0, 0, targetWidth, targetHeight);

                sourceImage.Dispose();
                return bitmap;
            }
            catch (Exception e)
            {
            }

            return null;
        }

        /// <summary>
        /// Removing the cached file makes the next panel open request a new code from the service;
        /// delete errors such as a locked file are ignored.
        /// </summary>
        public void ClearWSDQRCodeFile()
        {
            if (File.Exists(GlobalCacheService.Instance.WSDQrCodeSavePath))
            {
                try
                {
                    File.Delete(GlobalCacheService.Instance.WSDQrCodeSavePath);
                }
                catch
                {
                }
            }
        }

        #endregion

        #region 提示

        private void lblCheckUpdate_Click(object sender, EventArgs e)
        {
            // The updater is looked for beside the running executable; if it's absent the click
            // does nothing.
            string updateExePath = string.Format("{0}\\{1}", System.Windows.Forms.Application.StartupPath, "AutoUpdater.exe");
            if (File.Exists(updateExePath))
            {
                // Starts it only when no process named AutoUpdater runs, so repeated clicks don't
                // launch a second copy.
                var procesess = System.Diagnostics.Process.GetProcessesByName("AutoUpdater");
                if (procesess == null || procesess.Length == 0)
                {
                    CommandLineHelper.ShellExecute(updateExePath, "");
                }
            }
        }

        #endregion

        #region 系统通知

        void btnMsg_Click(object sender, EventArgs e)
        {
            // Loads synchronously on the UI thread before reading the cache; the notification form
            // opens only when the cache holds an entry.
            SystemNotifyService.Instance.LoadSystemNotify();
            SystemNotifyInfo cacheInfo = SystemNotifyService.Instance.GetCacheSystemNotify();
            if (cacheInfo != null)
            {
                SystemNotifyFrm frm = new SystemNotifyFrm(this);
                frm.Show(this);
                frm.BringToFront();
                frm.TopMost = true;
            }
            else
            {
                LFMessageBox.Show(this, "暂无系统通知。");
            }
        }

        void Instance_OnSystemNotifyReveived(object sender, SystemNotifyEventArgs e)
        {
        }

        private void StartSystemNotyfy()
        {
            // Stopping first keeps at most one polling thread alive.
            StopSystemNotify();

            threadSystemNotify = new Thread(LoopSystemNotify);
            // A background thread doesn't keep the process alive on exit.
            threadSystemNotify.IsBackground = true;
            threadSystemNotify.Start();
        }

        private void LoopSystemNotify()
        {
            // Runs until the thread is aborted; exceptions from a load are swallowed, and since
            // Sleep sits after the load in the try, a throwing load skips the 60 s wait and the
            // next attempt follows at once.
            while (true)
            {
                try
                {
                    SystemNotifyService.Instance.LoadSystemNotify();
                    Thread.Sleep(60 * 1000);
                }
                catch
                {
                }
            }
        }

        private void StopSystemNotify()
        {
            if (threadSystemNotify != null)
            {
                // Abort ends the loop; clearing the field lets StartSystemNotyfy create a new
                // thread.
                threadSystemNotify.Abort();
                threadSystemNotify = null;
            }
        }

        #endregion

        #region 打印

        private void PrintLastCash()
        {
            // isPrintingLastCash is a busy flag: a request while a reprint runs is ignored, and
            // DoPrintLastCash clears it on both its normal and exception paths.
            if (!isPrintingLastCash)
            {
                isPrintingLastCash = true;

                threadPrintLastCash = new Thread(DoPrintLastCash);
                threadPrintLastCash.IsBackground = true;
                threadPrintLastCash.Start();
            }
        }

        private PayTypeEnum GetPayTypeEnum(string payType)
        {
            // Matches either the Chinese label or the short code; any other text, including null
            // or empty, falls to the default AliPay.
            switch (payType)
            {
                case "支付宝":
                case "alipay":
                    return PayTypeEnum.AliPay;
                case "百度钱包":
                case "bdpay":
                    return PayTypeEnum.BaiDuPay;
                case "微信":
                case "wxpay":
                    return PayTypeEnum.WeiXinPay;
                case "现金":
                case "cash":
                case "现金支付":
                    return PayTypeEnum.CashPay;
                case "翼支付":
                    return PayTypeEnum.BestPay;
                case "云闪付":
                case "unipay":
                case "unpay":
                    return PayTypeEnum.YunShanPay;
                default:
                    return PayTypeEnum.AliPay;
            }
        }
        /// <summary>
        /// 因为前端交易模块拿到的payType固定为三种，如果是cash，需要返回现金的中文名
        /// </summary>
        /// <param name="payType"></param>
        /// <returns></returns>
        private string GetPayTypeName(string payType)
        {
            // Short codes become display names; any other value, such as a name already in Chinese
            // or null, is returned unchanged.
            switch (payType)
            {
                case "alipay":
                    return "支付宝";
                case "bdpay":
                    return "百度钱包";
                case "wxpay":
                    return "微信";
                case "cash":
                    return "现金";
                case "best":
                    return "翼支付";
                case "unipay":
                case "unpay":
                    return "云闪付";
                default:
                    return payType;
            }
        }

        private void DoPrintLastCash()
        {
            try
            {
                // The service built here serves as ICashWaterService for the local record and also
                // makes the server calls and prints.
                CashService cashService = new CashService(new OrderRepository(new CommonResultRepository()), new OrderRepository(new CommonResultRepository()), new WinformNotifyService());
                ICashWaterService cashRepository = cashService;
                // Most recent cash order from local storage; null skips the server call and leads
                // to the no-data message below.
                OrderItem orderItem = cashRepository.GetLastCashOrderItem();

                //从服务端拿一次该条订单数据
                var orderResult = orderItem != null ? cashService.GetOrderStatus(orderItem.OrderId.ToString(), GetPayTypeEnum(orderItem.Payment), "") : null;
                // The server copy is merged only when the call succeeds with data and the returned
                // OrderId matches the local one; otherwise the local record is printed as stored.
                if (orderResult != null && orderResult.Result == ResultCode.Success && orderResult.Data != null)
                {
                    var orderStatus = orderResult.Data;
                    if (orderStatus.OrderId == orderItem.OrderId)
                    {
                        // For cash orders, the server's trade number, discount and buyer are not
                        // copied. Fixed cash texts are written instead. The pay kind (PayType: 1
                        // barcode, 2 cash, else QR) stays as recorded: the status's payType is the
                        // wallet's number.
                        if (orderItem.PayType == 2 && orderItem.PayType != null)
                        {
                            orderItem.Buyer_Account = "现金支付";
                            orderItem.Remarks = "现金消费";
                        }
                        else
                        {
                            if (orderStatus.TradeNo != null)
                            {
                                orderItem.TradeNo = orderStatus.TradeNo;
                            }

                            if (orderStatus.CouponDiscount != null)
                            {
                                // Server values are parsed from their ToString text; a non-numeric
                                // value throws, and the catch below logs it and prints nothing.
                                orderItem.CouponDiscount = float.Parse(orderStatus.CouponDiscount.ToString());
                            }
                            if (orderStatus.Buyer_Account != null)
                            {
                                orderItem.Buyer_Account = orderStatus.Buyer_Account;
                            }
                        }
                        // Amounts, time, status and refund fields are copied for every pay kind,
                        // each only when present, so a missing server field keeps the local value.
                        if (orderStatus.PayMoney != null)
                        {
                            orderItem.PayMoney = float.Parse(orderStatus.PayMoney.ToString());
                        }
                        if (orderStatus.Pri_PayMoney != null)
                        {
                            orderItem.Pri_Paymoney = float.Parse(orderStatus.Pri_PayMoney.ToString());
                        }
                        
                        if (orderStatus.PayTime != null)
                        {
                            orderItem.PayTime = int.Parse(orderStatus.PayTime.ToString());
                        }
                        if (orderStatus.PayStatus != null)
                        {
                            orderItem.PayStatus = int.Parse(orderStatus.PayStatus.ToString());
                        }
                        if (orderStatus.m_paytype != null)
                        {
                            // m_paytype is a short code; GetPayTypeName turns it into the display
                            // name stored in Payment, which later selects the print logo.
                            orderItem.Payment = GetPayTypeName(orderStatus.m_paytype.ToString());
                        }
                        if (orderStatus.Is_Refund != null)
                        {
                            orderItem.Is_Refund = int.Parse(orderStatus.Is_Refund.ToString());
                        }
                        if (orderStatus.StoreDiscount != null)
                        {
                            orderItem.StoreDiscount = float.Parse(orderStatus.StoreDiscount.ToString());
                        }
                        if (orderStatus.RefundMoney != null)
                        {
                            orderItem.RefundMoney = float.Parse(orderStatus.RefundMoney.ToString());
                        }
                        if (orderStatus.TotalMoney != null)
                        {
                            orderItem.TotalMoney = float.Parse(orderStatus.TotalMoney.ToString());
                        }
                        // Saves the merged record before printing, so the stored order matches
                        // what is printed.
                        cashRepository.UpdateOrderWaterItem(orderItem);
                    }
                }
                
                if (orderItem != null)
                {
                    // Printing needs a configured printer name other than the marker value for
                    // turned-off printing; otherwise the user is told printing failed.
                    if (!string.IsNullOrEmpty(GlobalCacheService.Instance.PrintConfig.PrintName)
                        && GlobalCacheService.Instance.PrintConfig.PrintName != "关闭打印功能")
                    {
                        //打印成功标志
                        bool shoperSucess = false;

                        Dictionary<string, Image> dicPrintLogo = new Dictionary<string, Image>();

                        PayTypeEnum payType = cashService.GetPayTypeEnum(orderItem.Payment);
                        // A printer name containing lpt, matched after ToLower, gets the logo
                        // variant for that port; pay kinds with no case in GetPrintLogoByPayType
                        // get a null logo.
                        dicPrintLogo["logo"] = GetPrintLogoByPayType(GlobalCacheService.Instance.PrintConfig.PrintName.ToLower().Contains("lpt"), payType);

                        if (GlobalCacheService.Instance.PrintConfig.IsShoper)
                        {
                            // The shop copy prints first, and its success decides whether the
                            // customer copy waits.
                            var result = cashService.PrintVoucher(orderItem, PrintTypeEnum.Shop, dicPrintLogo,false,false,false);
                            shoperSucess = result.Result == ResultCode.Success;
                        }

                        if (GlobalCacheService.Instance.PrintConfig.IsCustomer)
                        {
                            if (shoperSucess)
                            {
                                // With both copies enabled and the shop copy printed, there is a 5
                                // s gap before the customer copy; if the shop copy failed, the
                                // customer copy follows at once.
                                System.Threading.Thread.Sleep(5000);
                            }
                            cashService.PrintVoucher(orderItem, PrintTypeEnum.Customer, dicPrintLogo,false,false,false);
                        }


                        // The title prints after the vouchers, as a Shop title when the shop copy
                        // is enabled and otherwise as a Customer title; with neither copy enabled
                        // it is skipped.
                        if ((GlobalCacheService.Instance.PrintConfig.IsShoper || GlobalCacheService.Instance.PrintConfig.IsCustomer)
                            && GlobalCacheService.Instance.PrintConfig.IsPrintHeader)
                        {
                            cashService.PrintTitle(orderItem, (GlobalCacheService.Instance.PrintConfig.IsShoper ? PrintTypeEnum.Shop : PrintTypeEnum.Customer), dicPrintLogo,false);
                        }
                    }
                    else
                    {
                        // The IsDisposed check avoids Invoke on a closed form; Invoke runs the
                        // message box on the UI thread and blocks this worker until it is
                        // dismissed.
                        if (this != null && !this.IsDisposed)
                        {
                            this.Invoke(new Action(() =>
                            {
                                LFMessageBox.Show(this, "打印失败,请检查您的打印机或打印设置", "提示");
                            }));
                        }
                    }
                }
                else
                {
                    if (this != null && !this.IsDisposed)
                    {
                        this.Invoke(new Action(() =>
                        {
                            LFMessageBox.Show(this, "暂无收款数据", "提示");
                        }));
                    }
                }
                // Reset here and in the catch, so a failed reprint never blocks later ones.
                isPrintingLastCash = false;
            }
            catch(Exception ex)
            {
                LogUtil.ErrorLog("DoPrintLastCash 出错，错误日志：" + ex.Message, null);
                isPrintingLastCash = false;
            }
        }

        /// <summary>
        /// Pay kinds without a case, CashPay among them, return null.
        /// </summary>
        private Image GetPrintLogoByPayType(bool isLpt, PayTypeEnum payType)
        {
            Image image = null;
            switch (payType)
            {
                case PayTypeEnum.AliPay:
                    image = CommUtil.GetPayTypeLogo("alipay", isLpt);
                    break;
                case PayTypeEnum.WeiXinPay:
                    image = CommUtil.GetPayTypeLogo("wxpay", isLpt);
                    break;
                case PayTypeEnum.BaiDuPay:
                    image = CommUtil.GetPayTypeLogo("bdpay", isLpt);
                    break;
                case PayTypeEnum.BestPay:
                    image = CommUtil.GetPayTypeLogo("best", isLpt);
                    break;
                case PayTypeEnum.YunShanPay:
                    image = CommUtil.GetPayTypeLogo("unipay", isLpt);
                    break;
                case PayTypeEnum.DgPay:
                    image = CommUtil.GetPayTypeLogo("dgpay", isLpt);
                    break;
            }
            return image;
        }

        #endregion

        #region 快捷识别区域操作

        /// <summary>
        /// Builds the recognise-and-pay action once: with isRegGlobal false it runs at once, with
        /// true it goes to a new GlobalMouseHandler registered as an application message filter,
        /// which decides when to run it. Each true call adds another filter.
        /// </summary>
        public void RegGlobalMouseHWnd(bool isRegGlobal, bool auto = false, string barstr = "")
        {
            try
            {
                Action peopleInputAct;
                Action showCodedoAct = () =>
                    {
                        // Capture must finish before OCR, because the OCR reads the file
                        // ScreenOutPic writes at ScreenPicTarget.
                        ScreenOutPic();
                        string ocrStr = OcrUtils.Instance.OCR_sougou2(GlobalCacheService.Instance.ScreenPicTarget);

                        // Three outcomes: a money-shaped result equal to zero such as "0.00" opens
                        // the manual keyboard; a nonzero amount such as "12.50" opens PayTypeFrm
                        // with that amount; an empty or non-money result opens the keyboard with
                        // canPay set.
                        if (!string.IsNullOrEmpty(ocrStr) && RegexUtil.IsMoney(ocrStr))
                        {
                            if (decimal.Parse(ocrStr) == 0.00M)
                            {
                                new KeyboardForPayFrm(this.Handle, GlobalCacheService.Instance.ScreenPicTarget, true, "金额获取失败－手动输入") { Bar = barstr }.Show();
                            }
                            else
                            {
                                PayTypeFrm _ptf = new PayTypeFrm(ocrStr, this.Handle, false, -1, false);

                                _ptf.TopMost = true;
                                _ptf.StartPosition = FormStartPosition.CenterScreen;

                                _ptf.SelfAction("13");
                                _ptf.Show();
                                _ptf.BringToFront();
                                _ptf.TopMost = true;

                                if (auto)
                                {
                                    // With auto set, the barcode text is written through Invoke on
                                    // the main form's UI thread before Enter is sent.
                                    this.Invoke(new Action(() =>
                                    {
                                        _ptf.writeBarText(barstr);
                                    }));
                                }
                                // SendKeys delivers Enter to whichever window has focus at that
                                // moment.
                                SendKeys.Send("{enter}");
                            }
                        }
                        else
                        {
                            KeyboardForPayFrm kbp = new KeyboardForPayFrm(this.Handle, GlobalCacheService.Instance.ScreenPicTarget, true, "金额获取失败－手动输入");
                            kbp.Bar = barstr;
                            kbp.Show();
                            kbp.canPay = true;
                        }
                    };
                peopleInputAct = showCodedoAct;

                if (!isRegGlobal)
                {
                    // Running directly means any exception from capture, OCR or decimal.Parse
                    // reaches the catch below; when the filter runs the action later, this catch
                    // doesn't apply.
                    peopleInputAct();
                }

                #region 全局消息处理类
                if (isRegGlobal)
                {
                    GlobalMouseHandler gmh = new GlobalMouseHandler(showCodedoAct, _miniFrm);
                    System.Windows.Forms.Application.AddMessageFilter(gmh);
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("快捷识别错误", ex);
                // Any failure falls back to the manual keyboard with the same barcode text and
                // paying enabled.
                KeyboardForPayFrm kbp = new KeyboardForPayFrm(this.Handle, GlobalCacheService.Instance.ScreenPicTarget, true, "金额获取失败－手动输入");
                kbp.Bar = barstr;
                kbp.Show();
                kbp.canPay = true;
            }
        }

        public void ScreenOutPic()
        {
            // XYWH holds x, y, width and height in screen pixels; empty, "0,0,0,0" or not exactly
            // four parts means no capture, leaving whatever file already sits at ScreenPicTarget.
            string xywh = GlobalCacheService.Instance.ProgramConfig.XYWH;
            if (!string.IsNullOrEmpty(xywh) && xywh != "0,0,0,0")
            {
                string[] strxwwh = xywh.Split(',');
                if (strxwwh.Length == 4)
                {
                    // E.g. "100,200,80,30" makes an 80x30 bitmap filled from the screen block
                    // whose top-left is (100,200). A non-numeric part throws FormatException to
                    // the caller.
                    using (Bitmap memoryImage = new Bitmap(Convert.ToInt32(strxwwh[2]), Convert.ToInt32(strxwwh[3])))
                    {
                        using (Graphics memoryGrahics = Graphics.FromImage(memoryImage))
                        {
                            memoryGrahics.CopyFromScreen(Convert.ToInt32(strxwwh[0]), Convert.ToInt32(strxwwh[1]), 0, 0, memoryImage.Size);
                        }

                        string fileName = GlobalCacheService.Instance.ScreenPicTarget;

                        // Saved as JPEG to the path the OCR step reads, replacing the previous
                        // capture.
                        memoryImage.Save(fileName, ImageFormat.Jpeg);
                        memoryImage.Dispose();

                    }
                }
            }
        }
        #endregion

    }
}
