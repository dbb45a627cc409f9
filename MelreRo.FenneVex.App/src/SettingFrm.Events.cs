/*
 * Wires up every event of the settings form: window dragging, hover and press styling from shared
 * style helpers, save, close and test actions, and several longer jobs that run on pool threads
 * and return to the UI thread through Invoke. Those jobs are a network check, a goods-list sync,
 * capturing a screen region to a temp bitmap, and searching open windows for a keyword. Settings
 * changed by the capture, OCR checkbox and decimal-length handlers go straight into
 * GlobalCacheService.Instance.ProgramConfig rather than waiting for Save. The capture handler and
 * the font-library handler share one temp bitmap, whose path is built from XYWH_TEMP.
 */
using MelreRo.FenneVex.App.Controls;
using MelreRo.FenneVex.App.PrinterFrm;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper.Find.SysPrintMap;
using MelreRo.FenneVex.Common.ScreenCapture;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using MelreRo.FenneVex.PluginApi;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using static MelreRo.FenneVex.Common.Win32Api;
using MelreRo.FenneVex.Module.MobilePay;
using LFMessageBox = MelreRo.FenneVex.App.Controls.LFMessageBox;

namespace MelreRo.FenneVex.App
{
	public partial class SettingFrm : Form
	{
		/// <summary>
		/// Each += adds another subscription, so this must run once per form; a second call would
		/// make every handler fire twice per event.
		/// </summary>
		private void InitEvent()
		{
			plTitle.MouseDown += FormMouseDown;
			plTitle.MouseMove += FormMouseMove;

			// The close image takes its hover and press looks from NavigateStyleTool, while the
			// text labels use ControlCommStyle; the Cancel variants give lblCancel and the test
			// labels a different look from the primary buttons.
			pbClose.MouseEnter += NavigateStyleTool.ImageMouseEnter;
			pbClose.MouseLeave += NavigateStyleTool.ImageMouseLeave;
			pbClose.MouseDown += NavigateStyleTool.ImageMouseDown;
			pbClose.MouseUp += NavigateStyleTool.ImageMouseUp;
			pbClose.Click += CloseForm;

			lblCancel.MouseEnter += ControlCommStyle.CancelControlMouseEnter;
			lblCancel.MouseLeave += ControlCommStyle.CancelControlMouseLeave;
			lblCancel.MouseDown += ControlCommStyle.CancelControlMouseDown;
			lblCancel.MouseUp += ControlCommStyle.CancelControlMouseUp;
			// Both the close image and the cancel label end in CloseForm, so the two exits behave
			// the same.
			lblCancel.Click += CloseForm;

			lblSave.MouseEnter += ControlCommStyle.ControlMouseEnter;
			lblSave.MouseLeave += ControlCommStyle.ControlMouseLeave;
			lblSave.MouseDown += ControlCommStyle.ControlMouseDown;
			lblSave.MouseUp += ControlCommStyle.ControlMouseUp;
			lblSave.Click += Save;
			lblPrintTest.MouseEnter += ControlCommStyle.ControlMouseEnter;
			lblPrintTest.MouseLeave += ControlCommStyle.ControlMouseLeave;
			lblPrintTest.MouseDown += ControlCommStyle.ControlMouseDown;
			lblPrintTest.MouseUp += ControlCommStyle.ControlMouseUp;

			lblPrinterConf.MouseEnter += ControlCommStyle.ControlMouseEnter;
			lblPrinterConf.MouseLeave += ControlCommStyle.ControlMouseLeave;
			lblPrinterConf.MouseDown += ControlCommStyle.ControlMouseDown;
			lblPrinterConf.MouseUp += ControlCommStyle.ControlMouseUp;

			lblPrintTest.Click += PrintTest;
			cbNoticeImg.Click += AdImageClick;

			// All seven shortcut boxes share one KeyDown/KeyUp pair, so those handlers have to
			// tell the boxes apart by their sender.
			txtQuickKey.KeyDown += QuickKeyKeyDown;
			txtQuickKey.KeyUp += QuickKeyKeyUp;

			txtAddGoodsKey.KeyDown += QuickKeyKeyDown;
			txtAddGoodsKey.KeyUp += QuickKeyKeyUp;

			txtScreenBossKey.KeyDown += QuickKeyKeyDown;
			txtScreenBossKey.KeyUp += QuickKeyKeyUp;

			txtQuickPrintLastCashKey.KeyDown += QuickKeyKeyDown;
			txtQuickPrintLastCashKey.KeyUp += QuickKeyKeyUp;

			txtjiesuan.KeyDown += QuickKeyKeyDown;
			txtjiesuan.KeyUp += QuickKeyKeyUp;

			txtReceivablesKey.KeyDown += QuickKeyKeyDown;
			txtReceivablesKey.KeyUp += QuickKeyKeyUp;

			txtMemberPayKey.KeyDown += QuickKeyKeyDown;
			txtMemberPayKey.KeyUp += QuickKeyKeyUp;

			cbPrintLine.Click += cbPrintLine_Click;

			// Load is subscribed here, so InitEvent has to run before the form is first shown, or
			// SettingFrm_Load never runs.
			Load += SettingFrm_Load;

			// 支付识别模式
			cmbDistinguishMode.SelectedIndexChanged += cmbDistinguishMode_SelectedIndexChanged;
			lblScanSerialPorts.MouseEnter += ControlCommStyle.ControlMouseEnter;
			lblScanSerialPorts.MouseLeave += ControlCommStyle.ControlMouseLeave;
			lblScanSerialPorts.MouseDown += ControlCommStyle.ControlMouseDown;
			lblScanSerialPorts.MouseUp += ControlCommStyle.ControlMouseUp;
			lblScanSerialPorts.Click += lblScanSerialPorts_Click;

			lblRefreshProc.MouseEnter += ControlCommStyle.ControlMouseEnter;
			lblRefreshProc.MouseLeave += ControlCommStyle.ControlMouseLeave;
			lblRefreshProc.MouseDown += ControlCommStyle.ControlMouseDown;
			lblRefreshProc.MouseUp += ControlCommStyle.ControlMouseUp;
			lblRefreshProc.Click += lblRefreshProc_Click;

			lblReadTest.MouseEnter += ControlCommStyle.ControlMouseEnter;
			lblReadTest.MouseLeave += ControlCommStyle.ControlMouseLeave;
			lblReadTest.MouseDown += ControlCommStyle.ControlMouseDown;
			lblReadTest.MouseUp += ControlCommStyle.ControlMouseUp;
			lblReadTest.Click += lblReadTest_Click;

			lblTestPrice.MouseEnter += ControlCommStyle.CancelControlMouseEnter;
			lblTestPrice.MouseLeave += ControlCommStyle.CancelControlMouseLeave;
			lblTestPrice.MouseDown += ControlCommStyle.CancelControlMouseDown;
			lblTestPrice.MouseUp += ControlCommStyle.CancelControlMouseUp;
			lblTestPrice.Click += lblTestPrice_Click;

			lblTestTotal.MouseEnter += ControlCommStyle.CancelControlMouseEnter;
			lblTestTotal.MouseLeave += ControlCommStyle.CancelControlMouseLeave;
			lblTestTotal.MouseDown += ControlCommStyle.CancelControlMouseDown;
			lblTestTotal.MouseUp += ControlCommStyle.CancelControlMouseUp;
			lblTestTotal.Click += lblTestTotal_Click;

			lblTestCash.MouseEnter += ControlCommStyle.CancelControlMouseEnter;
			lblTestCash.MouseLeave += ControlCommStyle.CancelControlMouseLeave;
			lblTestCash.MouseDown += ControlCommStyle.CancelControlMouseDown;
			lblTestCash.MouseUp += ControlCommStyle.CancelControlMouseUp;
			lblTestCash.Click += lblTestCash_Click;

			lblTestChange.MouseEnter += ControlCommStyle.CancelControlMouseEnter;
			lblTestChange.MouseLeave += ControlCommStyle.CancelControlMouseLeave;
			lblTestChange.MouseDown += ControlCommStyle.CancelControlMouseDown;
			lblTestChange.MouseUp += ControlCommStyle.CancelControlMouseUp;
			lblTestChange.Click += lblTestChange_Click;

			lblTaskEdit.Click += lblTaskEdit_Click;
			lblTaskEdit.MouseEnter += ControlCommStyle.ControlMouseEnter;
			lblTaskEdit.MouseLeave += ControlCommStyle.ControlMouseLeave;
			lblTaskEdit.MouseDown += ControlCommStyle.ControlMouseDown;
			lblTaskEdit.MouseUp += ControlCommStyle.ControlMouseUp;

			lblApplicationName.MouseDown += (_, e) =>
			{
				// Turns the label-relative click point into a point relative to the label's
				// parent, less one pixel. Example: a click at (10,5) on a label at (40,8) stores
				// _formX=49, _formY=12.
				_formX = e.X + ((Control)_).Location.X - 1;
				_formY = e.Y + ((Control)_).Location.Y - 1;
			};

			lblApplicationName.MouseMove += (_, e) =>
			{
				if (e.Button == MouseButtons.Left)
				{
					// Keeps the stored point under the cursor: with the cursor at screen (500,300)
					// and the offsets above, the form moves to Left=451, Top=288.
					Left = Cursor.Position.X - _formX;
					Top = Cursor.Position.Y - _formY;
				}
			};

			lbxCheckIntnetConnStatue.Click += (_, __) =>
			{
				// The pings run on a pool thread so the form stays responsive, and every control
				// change goes through Invoke because the controls belong to the UI thread.
				Task.Factory.StartNew(() =>
				{
					Invoke((Action)(() =>
					{
						lbxCheckIntnetConnStatue.Text = "检测中...";
						lbxCheckIntnetConnStatue.WordPaddingLeft = 3;
						lbxCheckIntnetConnStatue.WordPaddingTop = 3;
					}));

					// The three pings run one after another, so the total wait is the sum of their
					// timeouts.
					var baseUrl = InternetConnStatus.Ping("www.baidu.com");
					var api1 = InternetConnStatus.Ping("203.0.113.10");
					var api2 = InternetConnStatus.Ping("203.0.113.11");

					Invoke((Action)(() =>
					{
						// Only four outcomes get a message; other combinations, such as just the
						// third host failing, show none, but the label text is still restored
						// below.
						if (baseUrl && api1 && api2)
						{
							LFMessageBox.Show("当前网络正常, 您可以放心使用 ", "网络状态", true, this);
						}
						else if (!api1 && baseUrl && api2)
						{
							LFMessageBox.Show("外网访问正常, 请修改用备选2服务器;", "网络状态", true, this);
						}
						else if (baseUrl && !api1 && !api2)
						{
							LFMessageBox.Show("外网访问正常, 收款服务器无法访问, 请联系客服处理;", "网络状态", true, this);
						}
						else if (!baseUrl)
						{
							LFMessageBox.Show("外网无法访问, 请稍后再试;", "网络状态", true, this);
						}

						lbxCheckIntnetConnStatue.Text = "检测网络";
						lbxCheckIntnetConnStatue.WordPaddingLeft = 3;
						lbxCheckIntnetConnStatue.WordPaddingTop = 3;
					}));
				}).ContinueWith(t =>
				{
					// Runs only when the check task faults; the last continuation runs either way
					// and disposes the task it follows.
					var ex = t.Exception;
				}, TaskContinuationOptions.OnlyOnFaulted).ContinueWith(t => t.Dispose());
			};

			lblSyncGoods.Click += (_, __) =>
			{
				Task.Factory.StartNew(() =>
				{
					Invoke((Action)(() =>
					{
						lblSyncGoods.Enabled = false;
						lblSyncGoods.Text = "同步中...";
					}));

					// The 600 ms pause keeps the in-progress text on screen before the request
					// starts.
					Thread.Sleep(600);

                    // The goods list comes back as a raw JSON string, fetched with the configured
                    // Key and SecretKey.
                    var goodsObj = new OrderRepository(new CommonResultRepository()).GoodsList(GlobalCacheService.Instance.ProgramConfig.Key,
                        GlobalCacheService.Instance.ProgramConfig.SecretKey);

                    if (!string.IsNullOrEmpty(goodsObj))
					{						
						// A status of "10000" counts as success; only then is the body parsed
						// again as NewResponseModel and its lists converted to GoodsItem entries.
						if (JsonHelper.Deserialize(goodsObj).status == "10000")
						{
							var goodsModel = JsonHelper.Deserialize<NewResponseModel>(goodsObj);

							var temp = JsonHelper.Deserialize<List<GoodsItem>>((object)goodsModel.lists);

							//缓存到内存
							GlobalCacheService.Instance.goodsListObj = temp;							

							Action action1 = () =>
							{
								lblSyncGoods.Enabled = false;
								lblSyncGoods.Text = "同步完成";
							};
							Invoke(action1);
							Thread.Sleep(300);
							
							Action action2 = () =>
							{
								lblSyncGoods.Enabled = true;
								lblSyncGoods.Text = "同步单品数据";
							};
							Invoke(action2);
							// Returning here skips the failure message below, which an empty
							// response or any other status falls through to.
							return;
						}
					}

					Invoke((Action)(() =>
					{
						lblSyncGoods.Enabled = true;
						lblSyncGoods.Text = "同步单品数据";
						LFMessageBox.Show("同步失败, 请稍后再试;", "同步单品数据", true, this);
					}));
				}).ContinueWith(t =>
				{
					// An exception from the request or from parsing ends in the same re-enabled
					// label and failure message as a bad status.
					var ex = t.Exception;
					Invoke((Action)(() =>
					{
						lblSyncGoods.Enabled = true;
						lblSyncGoods.Text = "同步单品数据";
						LFMessageBox.Show("同步失败, 请稍后再试;", "同步单品数据", true, this);
					}));
				}, TaskContinuationOptions.OnlyOnFaulted).ContinueWith(t => t.Dispose());
			};

			MouseWheel += (_, e) =>
			{
				var p = new Point(e.X, e.Y);
				var offset = Location;
				// Adds the form's screen location to the event point so it can be compared with
				// the panel's screen rectangle.
				p.Offset(offset.X, Location.Y);
				if (pnlContentPrograme.RectangleToScreen(pnlContentPrograme.DisplayRectangle)
					.Contains(p))
				{
					// Scrolls by the wheel delta: with the scroll value at 300 and Delta 120, the
					// panel moves to 180, and negative deltas scroll down.
					pnlContentPrograme.AutoScrollPosition = new Point(0, pnlContentPrograme.VerticalScroll.Value - e.Delta);
				}
			};
			// Raises one zero-delta wheel event right after subscribing; with Delta 0 the handler,
			// if the point falls in the panel, keeps the vertical position and resets the
			// horizontal one to 0.
			MouseEventArgs e1 = new MouseEventArgs(MouseButtons.Middle, 1, 0, 0, 0);
			OnMouseWheel(e1);

			lblPrinterConf.Click += (o, e) =>
			{
				var printList = PrinterList.Instance.Data;

				// The printer dialog gets its list from ConventDataType; ShowDialog blocks until
				// it closes, and a modal form is not disposed on close, hence the explicit
				// Dispose.
				var fm = new ConfPrinterFrm(_mainHandle);
				fm.PrintList = ConventDataType();
				fm.BringToFront();
				fm.TopMost = true;
				fm.ShowDialog(Owner);
				fm.Dispose();
			};

			lblGetScreenPoint.Click += (_, __) =>
			{
				var m = new CaptureForm(new CaptureForm.SaveScreenXywh((x, y, w, h) =>
				{
					// The capture callback stores the region as "x,y,w,h" in the config and in the
					// text box.
					GlobalCacheService.Instance.ProgramConfig.XYWH_TEMP = $"{x},{y},{w},{h}";

					this.txtXYWH.Text = $"{x},{y},{w},{h}";
				}));

				// This form and the main form, with its opaque layer, are hidden while the capture
				// dialog is open and shown again once it returns.
				Hide();
				var m_mainFrm = Control.FromHandle(_mainHandle) as MainFrm;

				m_mainFrm.SetOpaqueLayerFrmHide();
				m_mainFrm.Hide();

				m.ShowDialog();

				Show();

				m_mainFrm.SetOpaqueLayerFrmShow();
				m_mainFrm.Show();

				// Persists the config, including the new XYWH_TEMP, after the capture dialog
				// closes.
				GlobalCacheService.Instance.SaveConfig();

				if (!string.IsNullOrEmpty(GlobalCacheService.Instance.ProgramConfig.XYWH_TEMP))
				{
					var xywh = GlobalCacheService.Instance.ProgramConfig.XYWH_TEMP;

					var arr = xywh.Split(',');

					if (arr.Count() >= 2)
					{
						var wh = GlobalCacheService.Instance.ProgramConfig.XYWH_TEMP.Split(',');

					    // Fields are read in the callback's order: "100,200,80,30" copies an 80 by
					    // 30 region whose top-left corner is at screen (100,200).
					    var width = wh[2];
					    var height = wh[3];
					    var x = wh[0];
						var y = wh[1];

						try
						{
							//创建一个和图片一样大小的位图
							var gra_W_H = new Size(Convert.ToInt32(width), Convert.ToInt32(height));

							var bitmap = new Bitmap(gra_W_H.Width, gra_W_H.Height);

							using (var g = Graphics.FromImage(bitmap))
							{
								g.CopyFromScreen(Convert.ToInt32(x), Convert.ToInt32(y), 0, 0, bitmap.Size);
							}
							
							// The file name is the coordinate string itself, e.g.
							// "100,200,80,30.bmp" under TEMP; the font-library handler rebuilds
							// the same path, so both must keep the same formula.
							var tempFilePath = System.IO.Path.Combine(System.Environment.GetEnvironmentVariable("TEMP"), GlobalCacheService.Instance.ProgramConfig.XYWH_TEMP + ".bmp");

							if (this.piclScreenDistinguishResultImage.Image != null)
							{
								// An image loaded with Image.FromFile keeps its file locked until
								// disposed, so the old one is released before the bitmap is saved
								// over that path.
								this.piclScreenDistinguishResultImage.Image.Dispose();
							}

							bitmap.Save(tempFilePath);

							this.piclScreenDistinguishResultImage.Image = Image.FromFile(tempFilePath);

							//即可查看图像
							SeachUnitTestScreenshot(bitmap);
						}
						catch (Exception ex)
						{
							// Non-numeric coordinates, GDI+ failures and file errors all end up
							// logged here.
							LogUtil.ErrorLog("临时捕获屏幕焦点异常", ex);
						}
					}
				}
			};

			cbFontLibType.SelectedIndexChanged += (sender, e) =>
			{
				// Reloads the last captured region from the temp file, if present, and re-runs
				// SeachUnitTestScreenshot with no bitmap, this time for the newly chosen font
				// library.
				var tempFilePath = System.IO.Path.Combine(System.Environment.GetEnvironmentVariable("TEMP"), GlobalCacheService.Instance.ProgramConfig.XYWH_TEMP + ".bmp");
				if (System.IO.File.Exists(tempFilePath))
				{
					if (this.piclScreenDistinguishResultImage.Image != null)
					{
						this.piclScreenDistinguishResultImage.Image.Dispose();
					}
					this.piclScreenDistinguishResultImage.Image = Image.FromFile(tempFilePath);
				}

				SeachUnitTestScreenshot(null);
			};

			lblGetMoneyHanle.MouseDown += lblGetMoneyHanle_MouseDown;
			lblGetMoneyHanle.MouseUp += lblGetMoneyHanle_MouseUp;

			lblGetTextHanle.MouseDown += lblGetTextHanle_MouseDown;
			lblGetTextHanle.MouseUp += lblGetTextHanle_MouseUp;

			lblGetMoneyFromHanle.Click += (sender, e) =>
			{
				// An empty keyword only shows a prompt; nothing is searched.
				if (string.IsNullOrEmpty(this.txtFormHanleMoney.Text))
				{
					this.lblHanleMsg.Text = "请输入具有惟一性性质的文本关键字";
					return;
				}

				// The not-found message is set first and stays if the search never reports a
				// match.
				this.lblHanleMsg.Text = "未识别到金额, 试试其他金额再次识别";

				Thread.Sleep(200);

				//异步info
				Task.Factory.StartNew(() =>
				{
					// The match list is recreated on each click, so counts never carry over from
					// an earlier search.
					findWindowHandleInfo = new List<object>();

					//获取所有最上层窗体句柄
					var win32api = new Win32Api();

					//窗体转化,获取句柄
					win32api.Transform();

					if (win32api.windowsPtrs != null && win32api.windowsPtrs.Count() > 0)
					{
						win32api.GetAllFormHandleByMoneyText(this.txtFormHanleMoney.Text, (p, h, rect, text) =>
						{
							if (p != IntPtr.Zero)
							{
								// Every nonzero handle the callback receives is kept as {handle,
								// h, rect, text}; the count after each add decides the message.
								findWindowHandleInfo.Add(new object[] { p, h, rect, text });

								if (findWindowHandleInfo.Count <= 0)
								{
									Action action1 = () =>
									{
										this.lblHanleMsg.Text = "未识别到金额, 试试其他金额再次识别";
									};

									this.Invoke(action1);
								}

								// Two or more matches mean the keyword is not unique, so the user
								// is asked to try another amount.
								if (findWindowHandleInfo.Count >= 2)
								{
									Action action2 = () =>
									{
										this.lblHanleMsg.Text = $"窗口获取金额成功, 识别到{findWindowHandleInfo.Count}个窗体 \r\n请用其他金额再次识别, 保证唯一性";
									};

									this.Invoke(action2);
								}

								if (findWindowHandleInfo.Count == 1)
								{
									Action action3 = () =>
									{
										this.lblHanleMsg.Text = $"窗口获取金额成功, 识别到1个窗体";

										// The rectangle is element 2 of the stored array, unpacked
										// through dynamic.
										var firstRect = (RECT)((dynamic)findWindowHandleInfo.FirstOrDefault())[2];

										string location = $"Top:{firstRect.Top},Bottom:{firstRect.Bottom},Left:{firstRect.Left},Right:{firstRect.Right}";
									};

									this.Invoke(action3);
								}
							}
							else
							{
								Action action1 = () =>
								{
									this.lblHanleMsg.Text = "未识别到金额, 试试其他金额再次识别";
								};

								this.Invoke(action1);
							}
						});
					}
				});
			};

			// Same flow as the amount search, using the same search method but its own list,
			// findTextHandleInfo, and text-specific messages.
			lblGetTextFromHanle.Click += (sender, e) =>
			{
				if (string.IsNullOrEmpty(this.txtFormHanleText.Text))
				{
					this.lblHanleMsg.Text = "请输入具有惟一性性质的文本关键字";
					return;
				}

				this.lblHanleMsg.Text = "未识别到金额, 试试其他金额再次识别";

				Thread.Sleep(200);

				//异步info
				Task.Factory.StartNew(() =>
				{
					findTextHandleInfo = new List<object>();

					//获取所有最上层窗体句柄
					var win32api = new Win32Api();

					//窗体转化,获取句柄
					win32api.Transform();

					if (win32api.windowsPtrs != null && win32api.windowsPtrs.Count() > 0)
					{
						win32api.GetAllFormHandleByMoneyText(this.txtFormHanleText.Text, (p, h, rect, text) =>
						{
							if (p != IntPtr.Zero)
							{
								findTextHandleInfo.Add(new object[] { p, h, rect, text });

								if (findTextHandleInfo.Count <= 0)
								{
									Action action1 = () =>
									{
										this.lblHanleMsg.Text = "未识别到文字, 试试其他文字再次识别";
									};

									this.Invoke(action1);
								}

								if (findTextHandleInfo.Count >= 2)
								{
									Action action2 = () =>
									{
										this.lblHanleMsg.Text = $"窗口获取文字成功, 识别到{findTextHandleInfo.Count}个窗体 \r\n请用其他文字再次识别, 保证唯一性";
									};

									this.Invoke(action2);
								}

								if (findTextHandleInfo.Count == 1)
								{
									Action action3 = () =>
									{
										this.lblHanleMsg.Text = $"窗口获取文字成功, 识别到1个窗体";
									};

									this.Invoke(action3);
								}
							}
							else
							{
								Action action1 = () =>
								{
									this.lblHanleMsg.Text = "未识别到文字, 试试其他文字再次识别";
								};

								this.Invoke(action1);
							}
						});
					}
				});
			};

			ckOcrMoneyCorrectDecimalPoint.CheckedChanged += (send, e) =>
			{
				// The decimal-length combo can be used only while correction is on, and the flag
				// is written to the config at once.
				if (ckOcrMoneyCorrectDecimalPoint.Checked)
				{
					cbOcrMoneyDecimalPointLength.Enabled = true;
				}
				else
				{
					cbOcrMoneyDecimalPointLength.Enabled = false;
				}

				GlobalCacheService.Instance.ProgramConfig.isOcrMoneyCorrectDecimalPoint = ckOcrMoneyCorrectDecimalPoint.Checked;
			};

			cbOcrMoneyDecimalPointLength.SelectedIndexChanged += (send, e) =>
			{
				// int.Parse requires the combo's items to be whole numbers; any other text throws
				// here.
				GlobalCacheService.Instance.ProgramConfig.OcrMoney_DecimalPointLength = int.Parse(this.cbOcrMoneyDecimalPointLength.Text);
			};

			likLookOCRHadelIamge.Click += (send, e) =>
			{
				// Shows the image held in OcrHandleImage in the result picture box; nothing
				// changes while it is null.
				if (OcrHandleImage != null)
				{
					this.piclScreenDistinguishResultImage.Image = OcrHandleImage;
				}
			};
		}
	}
}
