  /*
   * Turns window messages sent to the main form into actions. Global hotkeys toggle the form,
   * print, run member quick payment, open the add-goods form, or call methods on plugin forms
   * found by window handle. Custom messages show or hide the customer display and mini form,
   * update the customer display, reorder the navigation bar, hide the tip image, show a
   * notification and toggle the overlay layer. Quick payment reads the amount in the way the
   * configured distinguish mode says: screen capture with OCR, serial port, a cached window value,
   * or a text field. It then opens the pay-type form, or the keyboard form for manual entry. Many
   * branches read and replace the shared form fields _memberpayTypeFrm and
   * _memberkeyboardForPayFrm, so at most one of each stays referenced.
   */
  using System;
  using System.Data;
  using System.Drawing;
  using System.Linq;
  using System.Runtime.Serialization.Formatters.Binary;
  using System.Windows.Forms;
  using MelreRo.FenneVex.App.Common;
  using MelreRo.FenneVex.App.Controls;
  using MelreRo.FenneVex.Common;
  using MelreRo.FenneVex.Domain.Config;
  using MelreRo.FenneVex.Module.MobilePay;
  using MelreRo.FenneVex.PluginApi;
  using MelreRo.FenneVex.TesseractOcr;
  using LFMessageBox = MelreRo.FenneVex.App.Controls.LFMessageBox;
  
  namespace MelreRo.FenneVex.App
  {
      /// <summary>
      /// 应用程序主窗体
      /// </summary>
      public partial class MainFrm : BaseForm, IAppContext, IPluginFormHolder, IMessageFilter
      {
         /// <summary>
         /// Messages matched by a case are handled here and are never passed to base.WndProc. Only
         /// the default branch forwards a message. A return inside any branch skips base processing
         /// too, so a new case must call base itself if the default handling is still needed.
         /// </summary>
         protected override void WndProc(ref Message m)
          {
              //不处理擦除背景消息
              if (m.Msg == 0x0014)
              {
                  // Returning before the switch and before base.WndProc means the default
                  // background erase never runs for this form.
                  return;
              }
              switch (m.Msg)
              {
                  // For WM_HOTKEY, WParam carries the ID the hotkey was registered with. An ID not
                  // listed below leaves the inner switch with no action, and the message still
                  // does not reach base.WndProc.
                  case Win32Api.WM_HOTKEY:
                      // A hotkey ID such as 1003 arrives as the WParam pointer value and is read
                      // back as an int here.
                      int hkID = m.WParam.ToInt32();
                      switch (hkID)
                      {
                          case 1000://显示或隐藏主窗体
                              // Pressing the same hotkey twice hides and then re-shows the main
                              // form.
                              if (Visible)
                              {
                                  Hide();
                              }
                              else
                              {
                                  Show();
                              }
                              break;
                          case 1001://智能收银
                              // The smart-pay hotkey passes false and an empty string, and does no
                              // checks of its own here.
                              smartPay(false, "");
                              break;
                          case 1002:
                              // Hotkey 1002 has no guard here; it calls PrintLastCash directly.
                              PrintLastCash();
                              break;
                          case 1003:
                                  // Access check with code "11" against the session job and rule
                                  // id. Only when it passes is the distinguish mode looked at. The
                                  // modes are tested in a fixed order: NotGetMoney, ScreenShot,
                                  // ScanCom, WindowHandle, UtoU, and then every other mode falls
                                  // into the final else.
                                  bool b = StrUtil.IsPower(Application.GlobalCacheService.Instance.Session.Job, Application.GlobalCacheService.Instance.Session.rule_id, "11");
                                  if (b == true)
                                  {
                                      //手动输入
                                      if (Application.GlobalCacheService.Instance.ProgramConfig.DistinguishMode == Domain.Config.DistinguishMode.NotGetMoney)
                                      {

                                          // Any keyboard form still referenced is closed, disposed
                                          // and dropped before a new one is built, so the field
                                          // never holds two live instances.
                                          if (_memberkeyboardForPayFrm != null)
                                          {
                                              _memberkeyboardForPayFrm.Close();
                                              _memberkeyboardForPayFrm.Dispose(); _memberkeyboardForPayFrm = null;
                                          }
                                          // This call passes false for the third argument; every
                                          // failure path below builds the same form with true and
                                          // a failure title.
                                          _memberkeyboardForPayFrm = new MemberKeyboardForPayFrm(Handle, Application.GlobalCacheService.Instance.ScreenPicTarget, false, "会员快捷消费－手动输入金额");

                                          _memberkeyboardForPayFrm.TopMost = true;

                                          System.Drawing.Point p = ComputerUtil.GetSystemPoint();

                                          // Centering arithmetic: with a returned point of
                                          // 1920×1080 and a form of 400×300, X = (1920−400)/2 =
                                          // 760 and Y = (1080−300)/2 = 390. The same formula is
                                          // repeated for each form opened in this method.
                                          p.X = (p.X - _memberkeyboardForPayFrm.Width) / 2;
                                          p.Y = (p.Y - _memberkeyboardForPayFrm.Height) / 2;

                                          _memberkeyboardForPayFrm.Location = p;
                                          // With StartPosition set to Manual, Show keeps the
                                          // Location assigned above instead of placing the form
                                          // itself.
                                          _memberkeyboardForPayFrm.StartPosition = FormStartPosition.Manual;

                                          _memberkeyboardForPayFrm.Show();
                                          // Returning here ends hotkey handling for manual entry
                                          // without trying any other mode.
                                          return;
                                      }
                                      //抓屏
                                      if (Application.GlobalCacheService.Instance.ProgramConfig.DistinguishMode == Domain.Config.DistinguishMode.ScreenShot)
                                      {
                                         // When the check reports "MemberPayTypeFrm", the hotkey
                                         // does nothing further, so a capture is not started on
                                         // top of that form.
                                         if (checkNotExitsMemberFrm() == "MemberPayTypeFrm")
                                          {
                                              return;
                                          }
                                          // The null-conditional calls make this step a no-op when
                                          // no pay-type form is referenced.
                                          _memberpayTypeFrm?.Close();
                                          _memberpayTypeFrm?.Dispose();
                                          _memberpayTypeFrm = null;

                                          // A true result from the keyboard-form check also stops
                                          // the capture before any screen is read.
                                          if (checkNotExitsMemberKeyFrm() == true)
                                          {
                                              return;
                                          }
                                          _memberkeyboardForPayFrm?.Close();
                                          _memberkeyboardForPayFrm?.Dispose(); _memberkeyboardForPayFrm = null;

                                          // XYWH holds four comma-separated integers used as x, y,
                                          // width and height. For example, "100,200,300,50" copies
                                          // a 300×50 area whose top-left corner is at screen point
                                          // (100,200).
                                          string xywh = Application.GlobalCacheService.Instance.ProgramConfig.XYWH;
                                          // Both an empty value and "0,0,0,0" count as no capture
                                          // area. They skip to the prompt below it, which asks the
                                          // user to change the recognition setting.
                                          if (string.IsNullOrEmpty(xywh) == false && xywh.Equals("0,0,0,0") == false)
                                          {
                                              string[] xy = xywh.Split(',');

                                              // A value that splits into anything other than four
                                              // parts returns silently, with no form and no
                                              // message.
                                              if (xy.Length != 4)
                                              {
                                                  return;
                                              }

                                              #region catch
                                              // Any exception in capture, parsing, saving or OCR
                                              // lands in the catch below. For example, non-numeric
                                              // parts in XYWH, or a zero width that Bitmap
                                              // rejects. The user then gets the manual-entry
                                              // keyboard form instead of an error.
                                              try
                                              {
                                                  //抓取指定区域
                                                  using (var _Bitmap = new Bitmap(Convert.ToInt32(xy[2]), Convert.ToInt32(xy[3])))
                                                  {
                                                  using (var _gdest = Graphics.FromImage(_Bitmap))
                                                  {
                                                      // Copies from the configured screen origin into the
                                                      // bitmap at (0,0), using the bitmap's own size, so
                                                      // only the configured area is read.
                                                      _gdest.CopyFromScreen(
                                                          Convert.ToInt32(xy[0]),
                                                          Convert.ToInt32(xy[1]),
                                                          0,
                                                          0,
                                                          _Bitmap.Size);
                                                  }
                                                  // ScreenPicTarget is the file path shared by the
                                                  // save below, the Asprise and Baidu readers, and
                                                  // every keyboard form built in this method.
                                                  var _Target = Application.GlobalCacheService.Instance.ScreenPicTarget;

                                                  // Saving must happen before OCR: the Asprise and
                                                  // Baidu paths read this file, not the in-memory
                                                  // bitmap. If the save is skipped, they would read
                                                  // whatever image was saved last.
                                                  _Bitmap.Save(_Target, System.Drawing.Imaging.ImageFormat.Jpeg);

                                                  string _Text = string.Empty;
                                                  int ocrtype = Application.GlobalCacheService.Instance.ProgramConfig.OcrType;
                                                  // An empty OcrLang falls back to "eng" before it is
                                                  // handed to Tesseract with the tessdata folder under
                                                  // the startup path.
                                                  string ocrlang = string.IsNullOrEmpty(Application.GlobalCacheService.Instance.ProgramConfig.OcrLang) ? "eng" : Application.GlobalCacheService.Instance.ProgramConfig.OcrLang;
                                                  switch (ocrtype)
                                                  {
                                                      // OCR types 0 and 2 run Tesseract on the bitmap
                                                      // first, and fall back to Asprise on the saved file
                                                      // only when the cleaned Tesseract text is empty.
                                                      case 0:
                                                      case 2:
                                                          _Text = TesseractUtil.PicToString(_Bitmap, System.Windows.Forms.Application.StartupPath + "\\tessdata", ocrlang, Application.GlobalCacheService.Instance.ProgramConfig.OCRImageEditOptionStr);
                                                          // Line breaks, spaces, ASCII commas and full-width
                                                          // commas are removed, so "1, 234.50" becomes
                                                          // "1234.50", which the money check below can accept.
                                                          _Text = _Text.Replace(Environment.NewLine, "").Replace(" ", "").Replace(",", "").Replace("，", "").Replace("\n", "").Replace("\r", "");
                                                          if (string.IsNullOrEmpty(_Text))
                                                          {
                                                              // The Asprise result also maps letters that look
                                                              // like digits: "1,2O5.zl" loses the comma and
                                                              // becomes "1205.21" (O→0, z→2, l→1).
                                                              _Text = AspriseOCRUtil.PictureToString(Application.GlobalCacheService.Instance.ScreenPicTarget).Replace(Environment.NewLine, "").Replace(" ", "").Replace(",", "").Replace("，", "").Replace("O", "0").Replace("l", "1").Replace("Z", "2").Replace("z", "2");
                                                          }
                                                          break;
                                                      case 1:
                                                      case 3:
                                                      case 4:
                                                      case 5:
                                                      case 6:
                                                          // The high-precision flag comes from the JSON in
                                                          // CommercialPayList. A missing or non-integer
                                                          // is_high_precision makes int.Parse throw, which
                                                          // sends control to the manual-entry fallback in the
                                                          // catch.
                                                          int hp = int.Parse(JsonHelper.Deserialize(Application.GlobalCacheService.Instance.CommercialPayList.ToString()).is_high_precision.ToString());
                                                          if (hp == 0)
                                                          {
                                                              // A flag of 0 uses the one-argument Baidu call. Any
                                                              // other value passes 2 as the second argument.
                                                              _Text = BaiduOCRUtil.Instance.GetPicStr(Application.GlobalCacheService.Instance.ScreenPicTarget);
                                                              // Only the Baidu branches write SmartMoneyValue,
                                                              // storing "0.00" in place of an empty result. The
                                                              // Tesseract branch leaves it unchanged.
                                                              Application.GlobalCacheService.Instance.SmartMoneyValue = (string)_Text == "" ? "0.00" : _Text;
                                                          }
                                                          else
                                                          {
                                                              _Text = BaiduOCRUtil.Instance.GetPicStr(Application.GlobalCacheService.Instance.ScreenPicTarget, 2);
                                                              Application.GlobalCacheService.Instance.SmartMoneyValue = (string)_Text == "" ? "0.00" : _Text;
                                                          }
                                                          break;
                                                      // Any other OCR type leaves _Text empty, which fails
                                                      // the money check and opens the manual-entry form.
                                                      default:
                                                          break;
                                                  }
                                                  // The OCR text must be non-empty and pass
                                                  // RegexUtil.IsMoney; anything else opens the
                                                  // manual-entry form with the failure title.
                                                  if (!string.IsNullOrEmpty(_Text) && RegexUtil.IsMoney(_Text))
                                                  {
                                                      // Only the literal strings "0", "0.0" and "0.00" are
                                                      // rejected as zero here; the user gets a message and
                                                      // no form opens.
                                                      if (_Text == "0" || _Text == "0.0" || _Text == "0.00")
                                                      {
                                                          LFMessageBox.Show("当前抓取金额为0");
                                                          return;
                                                      }
                                                      if (_memberpayTypeFrm != null)
                                                      {
                                                          _memberpayTypeFrm = null;
                                                      }
                                                      // The recognised text is passed as the amount, on a
                                                      // pay-type form that stays on top and is centred.
                                                      _memberpayTypeFrm = new MemberPayTypeFrm(_Text, Handle, false);

                                                      _memberpayTypeFrm.TopMost = true;

                                                      System.Drawing.Point p = ComputerUtil.GetSystemPoint();

                                                      p.X = (p.X - _memberpayTypeFrm.Width) / 2;
                                                      p.Y = (p.Y - _memberpayTypeFrm.Height) / 2;

                                                      _memberpayTypeFrm.Location = p;
                                                      _memberpayTypeFrm.StartPosition = FormStartPosition.Manual;

                                                      // SelfAction("13") is called before Show, the same
                                                      // as in every other place this method opens a
                                                      // pay-type form.
                                                      _memberpayTypeFrm.SelfAction("13");

                                                      _memberpayTypeFrm.Show();

                                                  }
                                                  else
                                                  {
                                                      // The old reference is dropped and replaced by a new
                                                      // keyboard form that carries the saved capture path
                                                      // and the failure title.
                                                      if (_memberkeyboardForPayFrm != null)
                                                      {
                                                          _memberkeyboardForPayFrm = null;
                                                      }
                                                      _memberkeyboardForPayFrm = new MemberKeyboardForPayFrm(Handle, Application.GlobalCacheService.Instance.ScreenPicTarget, true, "会员快捷消费-抓取金额失败－手动输入金额");

                                                      _memberkeyboardForPayFrm.TopMost = true;

                                                      System.Drawing.Point p = ComputerUtil.GetSystemPoint();

                                                      p.X = (p.X - _memberkeyboardForPayFrm.Width) / 2;
                                                      p.Y = (p.Y - _memberkeyboardForPayFrm.Height) / 2;

                                                      _memberkeyboardForPayFrm.Location = p;
                                                      _memberkeyboardForPayFrm.StartPosition = FormStartPosition.Manual;

                                                      _memberkeyboardForPayFrm.Show();
                                                  }
                                                  }
                                              }
                                              catch (Exception)
                                              {
                                                  // The catch path closes any keyboard form still
                                                  // referenced before replacing it, then opens the
                                                  // same manual-entry form as the failed-recognition
                                                  // branch.
                                                  if (_memberkeyboardForPayFrm != null)
                                                  {
                                                      _memberkeyboardForPayFrm.Close();
                                                  }

                                                  _memberkeyboardForPayFrm = new MemberKeyboardForPayFrm(Handle, Application.GlobalCacheService.Instance.ScreenPicTarget, true, "会员快捷消费-抓取金额失败－手动输入金额");

                                                  _memberkeyboardForPayFrm.TopMost = true;

                                                  System.Drawing.Point p = ComputerUtil.GetSystemPoint();

                                                  p.X = (p.X - _memberkeyboardForPayFrm.Width) / 2;
                                                  p.Y = (p.Y - _memberkeyboardForPayFrm.Height) / 2;

                                                  _memberkeyboardForPayFrm.Location = p;
                                                  _memberkeyboardForPayFrm.StartPosition = FormStartPosition.Manual;

                                                  _memberkeyboardForPayFrm.Show();
                                              }
                                              #endregion
                                              // This break leaves the hotkey switch, so the later
                                              // mode branches are only reached when the mode is
                                              // not ScreenShot.
                                              break;
                                          }
                                          // Reached only in ScreenShot mode with no usable capture
                                          // area.
                                          LFMessageBox.Show(this, "请到参数设置-抓屏设置中修改识别类型后再次抓取", "提示");
                                          return;
                                      }

                                      // Serial-port mode: the amount is read from the configured
                                      // COM port at the moment the hotkey is pressed.
                                      if (Application.GlobalCacheService.Instance.ProgramConfig.DistinguishMode == Domain.Config.DistinguishMode.ScanCom)//获取COM口成功结果
                                      {
                                          if (checkNotExitsMemberFrm() == "MemberPayTypeFrm")
                                          {
                                              return;
                                          }

                                          if (string.IsNullOrEmpty(Application.GlobalCacheService.Instance.ProgramConfig.ReadPortName) == false)
                                          {
                                              // Only a value above zero opens the pay-type form.
                                              // Zero or a negative value shows a message and
                                              // returns.
                                              float commoney = Application.SerialPortService.Instance.GetSerialPortValue();
                                              if (commoney > 0)
                                              {
                                                  if (_memberpayTypeFrm != null)
                                                  {
                                                      _memberpayTypeFrm.Close();
                                                      _memberpayTypeFrm.Dispose();
                                                      _memberpayTypeFrm = null;
                                                  }
                                                  // The float is turned back into text for the form;
                                                  // for example, 12.5f becomes "12.5", formatted with
                                                  // the current culture.
                                                  _memberpayTypeFrm = new MemberPayTypeFrm(commoney.ToString(), Handle, false);

                                                  _memberpayTypeFrm.TopMost = true;

                                                  System.Drawing.Point p = ComputerUtil.GetSystemPoint();

                                                  p.X = (p.X - _memberpayTypeFrm.Width) / 2;
                                                  p.Y = (p.Y - _memberpayTypeFrm.Height) / 2;

                                                  _memberpayTypeFrm.Location = p;
                                                  _memberpayTypeFrm.StartPosition = FormStartPosition.Manual;

                                                  _memberpayTypeFrm.SelfAction("13");

                                                  _memberpayTypeFrm.Show();
                                              }
                                              else
                                              {
                                                  LFMessageBox.Show(this, "COM口无金额数据", "提示");
                                                  return;

                                              }
                                          }
                                          else

                                          {
                                              // An empty ReadPortName means no port is configured;
                                              // a prompt points to the settings and no read is
                                              // tried.
                                              LFMessageBox.Show(this, "请到参数设置-抓屏设置中设置获取金额的COM口", "提示"); return;
                                          }
                                      }
                                      else if (Application.GlobalCacheService.Instance.ProgramConfig.DistinguishMode == Domain.Config.DistinguishMode.WindowHandle)//句柄获取结果
                                      {
                                          // Window-handle mode uses the amount text already cached
                                          // in WinHandleMoneyValue; nothing is read from another
                                          // window here.
                                          if (checkNotExitsMemberFrm() == "MemberPayTypeFrm")
                                          {
                                              return;
                                          }

                                          if (string.IsNullOrEmpty(Application.GlobalCacheService.Instance.WinHandleMoneyValue) == false)
                                          {
                                              // The same three zero spellings as in the OCR path
                                              // are rejected, before the money-format check.
                                              if (Application.GlobalCacheService.Instance.WinHandleMoneyValue == "0" || Application.GlobalCacheService.Instance.WinHandleMoneyValue == "0.0"
                                                  || Application.GlobalCacheService.Instance.WinHandleMoneyValue == "0.00")
                                              {
                                                  LFMessageBox.Show("当前金额为0");
                                                  return;
                                              }

                                              // A non-empty value that fails IsMoney, such as
                                              // "12a", opens the manual-entry form instead of a
                                              // pay-type form.
                                              if (string.IsNullOrEmpty(Application.GlobalCacheService.Instance.WinHandleMoneyValue) == false && RegexUtil.IsMoney(Application.GlobalCacheService.Instance.WinHandleMoneyValue))
                                              {
                                                  if (_memberpayTypeFrm != null)
                                                  {
                                                      _memberpayTypeFrm.Close();
                                                      _memberpayTypeFrm.Dispose();
                                                      _memberpayTypeFrm = null;
                                                  }
                                                  _memberpayTypeFrm = new MemberPayTypeFrm(Application.GlobalCacheService.Instance.WinHandleMoneyValue, Handle, false);

                                                  _memberpayTypeFrm.TopMost = true;

                                                  System.Drawing.Point p = ComputerUtil.GetSystemPoint();

                                                  p.X = (p.X - _memberpayTypeFrm.Width) / 2;
                                                  p.Y = (p.Y - _memberpayTypeFrm.Height) / 2;

                                                  _memberpayTypeFrm.Location = p;
                                                  _memberpayTypeFrm.StartPosition = FormStartPosition.Manual;

                                                  _memberpayTypeFrm.SelfAction("13");

                                                  _memberpayTypeFrm.Show();

                                              }
                                              else
                                              {
                                                  if (_memberkeyboardForPayFrm != null)
                                                  {
                                                      _memberkeyboardForPayFrm.Close();
                                                      _memberkeyboardForPayFrm.Dispose();
                                                      _memberkeyboardForPayFrm = null;
                                                  }
                                                  _memberkeyboardForPayFrm = new MemberKeyboardForPayFrm(Handle, Application.GlobalCacheService.Instance.ScreenPicTarget, true, "会员快捷消费-抓取金额失败－手动输入金额");

                                                  _memberkeyboardForPayFrm.TopMost = true;

                                                  System.Drawing.Point p = ComputerUtil.GetSystemPoint();

                                                  p.X = (p.X - _memberkeyboardForPayFrm.Width) / 2;
                                                  p.Y = (p.Y - _memberkeyboardForPayFrm.Height) / 2;

                                                  _memberkeyboardForPayFrm.Location = p;
                                                  _memberkeyboardForPayFrm.StartPosition = FormStartPosition.Manual;

                                                  _memberkeyboardForPayFrm.Show();
                                              }
                                          }
                                          else
                                          {
                                              // An empty cached value shows this prompt and
                                              // returns without opening any form.
                                              LFMessageBox.Show(this, "请到参数设置-抓屏设置中设置获取金额的COM口", "提示"); return;
                                          }

                                      }
                                      else if (Application.GlobalCacheService.Instance.ProgramConfig.DistinguishMode == Domain.Config.DistinguishMode.UtoU)//二合一模式
                                      {
                                          // Two-in-one mode runs the same serial-port steps as
                                          // ScanCom mode: it needs a configured port and a
                                          // positive reading.
                                          if (checkNotExitsMemberFrm() == "MemberPayTypeFrm")
                                          {
                                              return;
                                          }

                                          if (string.IsNullOrEmpty(Application.GlobalCacheService.Instance.ProgramConfig.ReadPortName) == false)
                                          {
                                              float commoney = Application.SerialPortService.Instance.GetSerialPortValue();
                                              if (commoney > 0)
                                              {
                                                  if (_memberpayTypeFrm != null)
                                                  {
                                                      _memberpayTypeFrm.Close();
                                                      _memberpayTypeFrm.Dispose();
                                                      _memberpayTypeFrm = null;
                                                  }
                                                  _memberpayTypeFrm = new MemberPayTypeFrm(commoney.ToString(), Handle, false);

                                                  _memberpayTypeFrm.TopMost = true;

                                                  System.Drawing.Point p = ComputerUtil.GetSystemPoint();

                                                  p.X = (p.X - _memberpayTypeFrm.Width) / 2;
                                                  p.Y = (p.Y - _memberpayTypeFrm.Height) / 2;

                                                  _memberpayTypeFrm.Location = p;
                                                  _memberpayTypeFrm.StartPosition = FormStartPosition.Manual;

                                                  _memberpayTypeFrm.SelfAction("13");

                                                  _memberpayTypeFrm.Show();
                                              }
                                              else
                                              {
                                                  LFMessageBox.Show(this, "COM口无金额数据", "提示");
                                                  return;
                                              }
                                          }
                                          else
                                          {
                                              LFMessageBox.Show(this, "请到参数设置-抓屏设置中设置获取金额的COM口", "提示"); return;
                                          }
                                      }
                                      else //智能识别
                                      {
                                          // Every mode not matched above ends here. It needs a
                                          // configured ProcessName and takes the amount from the
                                          // commoney text.
                                          if (checkNotExitsMemberFrm() == "MemberPayTypeFrm")
                                          {
                                              return;
                                          }
                                          if (string.IsNullOrEmpty(Application.GlobalCacheService.Instance.ProgramConfig.ProcessName) == false)
                                          {
                                              // commoney is the amount text held by this form.
                                              // Text that is not a plain number is read as zero.
                                              if (string.IsNullOrEmpty(commoney) == false)
                                              {
                                                  float commoneyValue;
                                                  // The TryParse result is ignored: on failure
                                                  // commoneyValue stays 0, which leads to the "no
                                                  // amount" message. For example, "abc" shows the
                                                  // message, while "25.80" opens the form.
                                                  float.TryParse(commoney, out commoneyValue);
                                                  if (commoneyValue > 0)
                                                  {
                                                      if (_memberpayTypeFrm != null)
                                                      {
                                                          _memberpayTypeFrm.Close();
                                                          _memberpayTypeFrm.Dispose();
                                                          _memberpayTypeFrm = null;
                                                      }
                                                      // Passing the parsed value rather than the raw text
                                                      // normalises it; for example, "025.80" reaches the
                                                      // form as "25.8".
                                                      _memberpayTypeFrm = new MemberPayTypeFrm(commoneyValue.ToString(), Handle, false);

                                                      _memberpayTypeFrm.TopMost = true;

                                                      System.Drawing.Point p = ComputerUtil.GetSystemPoint();

                                                      p.X = (p.X - _memberpayTypeFrm.Width) / 2;
                                                      p.Y = (p.Y - _memberpayTypeFrm.Height) / 2;

                                                      _memberpayTypeFrm.Location = p;
                                                      _memberpayTypeFrm.StartPosition = FormStartPosition.Manual;

                                                      _memberpayTypeFrm.SelfAction("13");

                                                      _memberpayTypeFrm.Show();
                                                  }
                                                  else
                                                  {
                                                      LFMessageBox.Show(this, "无金额数据", "提示"); return;
                                                  }
                                              }
                                              else
                                              {
                                                  LFMessageBox.Show(this, "无金额数据", "提示"); return;
                                              }
                                          }
                                          else
                                          {
                                              LFMessageBox.Show(this, "请到参数设置-智能识别设置中设置收银软件名称", "提示"); return;
                                          }
                                      }
                                  }
                                  else
                                  {
                                      // Without the "11" permission, no mode is looked at and only
                                      // this message is shown.
                                      LFMessageBox.Show(this, "您还未拥有收款权限功能", "提示");
                                      return;
                                  }
                                  // Ends hotkey 1003 for the modes that do not return early.
                                  break;
                          case 1004:
                              //单据模式下打开或移动添加商品窗体
                              if (Application.GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher)
                              {
                                  // FindWindow looks up a top-level window by its title. A zero
                                  // handle means no AddGoodItem window is open, so one is created
                                  // below; otherwise the existing one is moved.
                                  IntPtr addGoodItemhWnd = Win32Api.FindWindow(null, "AddGoodItem");
                                  if (addGoodItemhWnd == IntPtr.Zero)//不存在
                                  {
                                      // When no PayGoodsFrm window is open, the add-goods form is
                                      // attached to the cash plugin form instead.
                                      IntPtr payGoodsFrmhWnd = Win32Api.FindWindow(null, "PayGoodsFrm");
                                      if (payGoodsFrmhWnd == IntPtr.Zero)
                                      {
                                          // The CashPlugInFrm handle comes from the shared handle
                                          // map. Members on the dynamic form are bound at run
                                          // time, so a missing member throws there, not at compile
                                          // time.
                                          IntPtr intptr = Application.GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"];
                                          dynamic payGoodsFrm = Control.FromHandle(intptr);
                                          // The add-goods form opens only while the SKU pay-type
                                          // control is enabled. Otherwise the hotkey does nothing.
                                          if (payGoodsFrm.payChannelControl.uc_SkuPayType.Enabled == true)
                                          {
                                              // The control's handle goes to the constructor, and
                                              // the same control becomes the owner window through
                                              // Show(IWin32Window). The main form's handle is
                                              // stored as the master.
                                              AddGoodItem frm = new AddGoodItem(payGoodsFrm.payChannelControl.uc_SkuPayType.Handle);
                                              frm._MasterIntPtr = MainHandle;
                                              frm.Show(payGoodsFrm.payChannelControl.uc_SkuPayType as IWin32Window);

                                              frm.BringToFront();
                                              frm.TopMost = true;
                                          }
                                      }
                                      else
                                      {
                                          // Here the PayGoodsFrm handle is both the constructor
                                          // argument and the master handle, and that form is the
                                          // owner.
                                          AddGoodItem frm = new AddGoodItem(payGoodsFrmhWnd);
                                          frm._MasterIntPtr = payGoodsFrmhWnd;
                                          frm.Show(Control.FromHandle(payGoodsFrmhWnd) as PayGoodsFrm);

                                          frm.BringToFront();
                                          frm.TopMost = true;

                                          // The new form is activated first, so the Tab key sent
                                          // next goes to it and moves focus off its first control.
                                          // The key is sent only while the form still has a live
                                          // handle.
                                          Win32Api.SetActiveWindow(frm.Handle);
                                          if (!frm.IsDisposed && frm.IsHandleCreated)
                                          {
                                              SendKeys.Send("{Tab}");
                                          }
                                      }
                                  }
                                  else
                                  {
                                      // An add-goods form is already open, so it is asked to move
                                      // rather than being opened twice.
                                      dynamic frm = Control.FromHandle(addGoodItemhWnd);
                                      frm.selfMove();
                                  }
                              }
                              break;
                          case 1006://退出当前收银员
                              
                                  // The key is checked before the indexer is used, so an
                                  // unregistered plugin form leaves the switch quietly instead of
                                  // the indexer being hit for a missing key.
                                  if (Application.GlobalCacheService.Instance.WindFrmIntPtrs.Where(x => x.Key == "CashPlugInFrm").Count() > 0)
                                  {
                                     var IntPtrss= Application.GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"];
                                      // A zero handle stored under the key is treated like an
                                      // absent form: the hotkey just breaks.
                                      if (Application.GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"] != IntPtr.Zero)
                                      {
                                          // The call goes through Invoke on the main form. WndProc
                                          // already runs on the UI thread, so it runs straight
                                          // away, before the return.
                                          this.Invoke(new Action(() => {
                                              ((dynamic)Control.FromHandle(Application.GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"])).AutoSettlement(false, null, "您未有未打印结算单的权限");
                                          }));
                                          return;
                                      }
                                  }
                              
                              break;
                          case 1007://机构充值
                              // Hotkey 1007 uses the same key-then-handle guard, and calls
                              // lblSignOut_Click on the prepay plugin form.
                              if (Application.GlobalCacheService.Instance.WindFrmIntPtrs.Where(x => x.Key == "PrePayPlugInFrm").Count() > 0)
                              {
                                  var IntPtrss = Application.GlobalCacheService.Instance.WindFrmIntPtrs["PrePayPlugInFrm"];
                                  if (Application.GlobalCacheService.Instance.WindFrmIntPtrs["PrePayPlugInFrm"] != IntPtr.Zero)
                                  {
                                      this.Invoke(new Action(() => {
                                          ((dynamic)Control.FromHandle(Application.GlobalCacheService.Instance.WindFrmIntPtrs["PrePayPlugInFrm"])).lblSignOut_Click();
                                      }));
                                      return;
                                  }
                              }
                              break;
                          case 1008://机构退单
                              // Hotkey 1008 makes the same AutoSettlement call as hotkey 1006,
                              // with the same arguments, but on the prepay plugin form.
                              if (Application.GlobalCacheService.Instance.WindFrmIntPtrs.Where(x => x.Key == "PrePayPlugInFrm").Count() > 0)
                              {
                                  var IntPtrss = Application.GlobalCacheService.Instance.WindFrmIntPtrs["PrePayPlugInFrm"];
                                  if (Application.GlobalCacheService.Instance.WindFrmIntPtrs["PrePayPlugInFrm"] != IntPtr.Zero)
                                  {
                                      this.Invoke(new Action(() => {
                                          ((dynamic)Control.FromHandle(Application.GlobalCacheService.Instance.WindFrmIntPtrs["PrePayPlugInFrm"])).AutoSettlement(false, null, "您未有未打印结算单的权限");
                                      }));
                                      return;
                                  }
                              }
                              break;
                          case 1009://模拟点击退单按钮
                              // Hotkey 1009 calls SelectOderInfor on the cash plugin form, after
                              // the same two guards.
                              if (Application.GlobalCacheService.Instance.WindFrmIntPtrs.Where(x => x.Key == "CashPlugInFrm").Count() > 0)
                              {
                                  var IntPtrss = Application.GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"];
                                  if (Application.GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"] != IntPtr.Zero)
                                  {
                                      this.Invoke(new Action(() => {
                                          ((dynamic)Control.FromHandle(Application.GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"])).SelectOderInfor();
                                      }));
                                      return;
                                  }
                              }
                              break;
                      }
                  // Ends WM_HOTKEY handling without passing the message to base.WndProc.
                  break;
                  // WParam 1 asks to show the customer display. Any other value hides it.
                  case WinformMessageConfig.CustomerFrmStatus:
                  //打开客显窗体
                  if ((int)m.WParam == 1)
                  {
                      // The display is shown only when IsAnotherScreen is set. Otherwise the show
                      // request is ignored.
                      if (Application.GlobalCacheService.Instance.ProgramConfig.IsAnotherScreen && _customerFrm.Visible == false)
                      {
                          _customerFrm.Show();
                      }
                  }
                  else
                  {
                      if (_customerFrm.Visible)
                      {
                          _customerFrm.Hide();
                      }
                  }
                  break;
                  // WParam picks the display action: 0 resets, 1 shows a result, 2 success, 3
                  // failure, 4 cancel. Other values change nothing.
                  case WinformMessageConfig.CustomerFrmAction:
                  //客显信息操作
                  if ((int)m.WParam == 0)
                  {
                      // Sub-command 0 first disposes any open member pay-type form and closes any
                      // quick channel form, found by window title, so a reset display is not left
                      // beside a pending payment. The channel form is shown modally, and its caller
                      // disposes it once ShowDialog returns: disposed inside its modal loop, under
                      // Mono the loop never ended and left the main window disabled.
                      Action actionTypeClose = null; Action actionQuickTypeClose = null;
                      {
                          // The lookup is by window title, so a form whose Text is set differently
                          // will not be found.
                          IntPtr MemberPayTypeFrmHwnd = Win32Api.FindWindow(null, "MemberPayTypeFrm");
                          if (MemberPayTypeFrmHwnd != IntPtr.Zero)
                          {
                              if (actionTypeClose == null)
                                  actionTypeClose = new Action(() =>
                                  {
                                      MemberPayTypeFrm poPayTypeFrm = Control.FromHandle(MemberPayTypeFrmHwnd) as MemberPayTypeFrm;
                                      poPayTypeFrm.Dispose();
                                  });
                              // Invoke runs the dispose on the UI thread before the channel-form
                              // lookup that follows.
                              this.Invoke(actionTypeClose);
                          }
                          IntPtr QuickMemberPayTypeFrmHwnd = Win32Api.FindWindow(null, "MemberPayChannelTypeFrm");
                          if (QuickMemberPayTypeFrmHwnd != IntPtr.Zero)
                          {
                              if (actionQuickTypeClose == null)
                                  actionQuickTypeClose = new Action(() =>
                                  {
                                      MemberPayChannelTypeFrm quickFrm = Control.FromHandle(QuickMemberPayTypeFrmHwnd) as MemberPayChannelTypeFrm;
                                      quickFrm.Close();
                                  });
                              // Close is used here, not Dispose, so the modal caller can dispose
                              // the form itself.
                              this.Invoke(actionQuickTypeClose);
                          }
                      }
  
                  }
                  // All display updates, the reset included, apply only while the customer form is
                  // visible. The forms above are disposed or closed even when it is hidden.
                  if (_customerFrm.Visible)
                  {
                      // Without a visible display, none of these sub-commands have any effect.
                      switch ((int)m.WParam)
                      {
                          case 0:
                              _customerFrm.Reset();
                              break;
                          case 1:
                              {
                                  // Sub-command 1 reads its data from TemporaryObject, which must
                                  // be set before the message is posted.
                                  object obj = Application.GlobalCacheService.Instance.TemporaryObject;
                                  if (obj != null)
                                  {
                                      // Only text with exactly one comma is used. For example,
                                      // "12.50,abc" becomes SetResult("12.50", "abc"), while text
                                      // with no comma or with two commas is ignored.
                                      string[] str = obj.ToString().Split(new char[] { ',' });
                                      if (str.Length == 2)
                                          _customerFrm.SetResult(str[0], str[1]);
                                  }
                              }
                              break;
                          case 2:
                              _customerFrm.Success();
                              break;
                          case 3:
                              _customerFrm.Failure();
                              break;
                          case 4:
                              _customerFrm.Cancel();
                              break;
                          default:
                              break;
                      }
                  }
                  break;
                  // WParam 1 shows the mini form. Any other value hides it.
                  case WinformMessageConfig.MiniFrmStatus:
                  //打开小窗体
                  if ((int)m.WParam == 1)
                  {
                      if (_miniFrm.Visible == false)
                      {
                          // The mini form is shown with the main form as its owner.
                          _miniFrm.Show(this);
                          // The two tray menu items are switched together, so only the one that
                          // reverses the current state is visible.
                          this.tsmiNShowMiniForm.Visible = false;
                          this.tsmiNHideMiniForm.Visible = true;
                      }
                  }
                  else
                  {
                      if (_miniFrm.Visible)
                      {
                          _miniFrm.Hide();

                          this.tsmiNHideMiniForm.Visible = false;
                          this.tsmiNShowMiniForm.Visible = true;
                      }
                  }
                  break;
              // WParam carries the value passed to UpdateNavigateSort; no range is checked here.
              case WinformMessageConfig.UpdateNavigate://改变导航条左右顺序
                  {
                      int value = m.WParam.ToInt32();
                      UpdateNavigateSort(value);
                  }
                  break;
                  case WinformMessageConfig.PluginUpdateTipClose://隐藏未获取到工作机构的
                  {
                      if (pbTip.Visible)
                      {
                          // Besides hiding the tip image, "Y" is stored in its Tag. This only
                          // happens while it is visible, so a second message changes nothing.
                          pbTip.Visible = false;
                          pbTip.Tag = "Y";
                      }
                  }
                  break;
                  case WinformMessageConfig.OnlineOrderMessage://显示系统托盘气泡--发送到界面显示
                  {
                      DatalParam dp = new DatalParam();
                      Type t = dp.GetType();
                      // GetLParam marshals the memory that LParam points to into a new DatalParam.
                      // The instance made above only supplies the type, and is then replaced.
                      dp = (DatalParam)m.GetLParam(t);

                      // Each message creates a new NotifyFrm and stores it in the field, replacing
                      // the previous reference.
                      _notifyFrm = new NotifyFrm();
                      _notifyFrm.ShowMessage(dp.Data.ToString());
                  }
                  break;
                  case WinformMessageConfig.OpaqueLayerMessage://隐藏显示透明层
                  {
                      // WParam 0 shows the overlay layer and 1 hides it. Other values do nothing.
                      switch (m.WParam.ToInt32())
                      {
                          case 0:
                              SetOpaqueLayerFrmShow();
                              break;
                          case 1:
                              SetOpaqueLayerFrmHide();
                              break;
                      }
                  }
                  break;
              default:
                  // Only messages that no case matched get default window processing.
                  base.WndProc(ref m);
                  break;
          }
      }
  }
  }
