/*
 * Prints a receipt with text, a rule, a CODE_128 barcode and a QR code to a CUPS PDF printer, then
 * checks the result. The check waits for the new PDF, rasterizes it with pdftoppm, reads the text
 * with tesseract and decodes the codes with ZXing. A second test adds and deletes a row in
 * ConfPrinterFrm and checks what ends up in ProgramConfig.tempPrints. Receipts, NewReceipt and Run
 * are internal helpers, so other tests can reuse the before/after snapshot, the queue wait and the
 * process runner.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MelreRo.FenneVex.App.Controls;
using MelreRo.FenneVex.App.PrinterFrm;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common.BarCode;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Common.QrCodeHelper;
using MelreRo.FenneVex.Domain.Config;
using Xunit;
using ZXing;

namespace MelreRo.FenneVex.Tests
{
    /// <summary>
    /// 小票打印到替身打印机 ReceiptPDF（stubs/printer/setup.sh），它把每个作业写成 PDF
    /// </summary>
    public class PrintTests
    {
        internal const string Printer = "ReceiptPDF";
        /// <summary>
        /// Receipts reads this directory, so Directory.GetFiles throws if it does not exist.
        /// </summary>
        private const string OutDir = "/var/spool/cups-pdf/receipt";

        [Fact]
        public void ReceiptReachesThePrinter()
        {
            var font = new Font("Arial", 10);
            var brush = new SolidBrush(Color.Black);
            var items = new[]
            {
                new ContentProperty { ContentType = ContentTypeEnum.Text, Content = "Order No: 20261213001", Font = font, Brush = brush },
                new ContentProperty { ContentType = ContentTypeEnum.Text, Content = "实收金额：12.50元", Font = font, Brush = brush },
                new ContentProperty { ContentType = ContentTypeEnum.Line, Content = "-", Font = font, Brush = brush },
                new ContentProperty { ContentType = ContentTypeEnum.Image, Image = BarcodeUtils.GenderCode(true, new Font("宋体", 7), "20261213001", 250, 60), ImageSize = new Size(250, 60) },
                new ContentProperty { ContentType = ContentTypeEnum.Image, Image = QrCodeImageUtil.CreateQrImage("https://pay.invalid/o/20261213001", null, null), ImageSize = new Size(150, 150), Left = 20 },
                new ContentProperty { ContentType = ContentTypeEnum.Text, Content = "Total Paid 12.50", Font = font, Brush = brush },
            };
            // The receipt is found by comparing a snapshot taken before printing with one taken
            // after, so PDFs already present are ignored.
            string[] before = Receipts();

            new PrintUtil(PrinterSize.Width80mm).Print(Printer + ",驱动", items); // as the settings store it: "name,type"

            string pdf = NewReceipt(before);
            // pdftoppm with -singlefile appends ".png" to this prefix, which is why the later
            // paths add the extension.
            string png = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                // At 300 dpi in grayscale the page is sharp enough for both OCR and barcode
                // decoding.
                Run("pdftoppm", string.Format("-r 300 -gray -singlefile -png \"{0}\" \"{1}\"", pdf, png));
                string text = Run("tesseract", string.Format("\"{0}.png\" stdout", png));
                Assert.Contains("20261213001", text);
                Assert.Contains("Total Paid 12.50", text);
                using (var bmp = new Bitmap(png + ".png"))
                {
                    // DecodeMultiple with TryHarder searches the whole page, so both codes can be
                    // found in one pass.
                    var codes = new BarcodeReader { Options = { TryHarder = true } }.DecodeMultiple(bmp);
                    Assert.Contains(codes, c => c.BarcodeFormat == BarcodeFormat.CODE_128 && c.Text == "20261213001");
                    Assert.Contains(codes, c => c.BarcodeFormat == BarcodeFormat.QR_CODE && c.Text == "https://pay.invalid/o/20261213001");
                }
            }
            finally
            {
                // The PNG is removed even when an assertion above fails.
                File.Delete(png + ".png");
            }
        }

        /// <summary>
        /// 配置打印机窗口：删掉的一行在关窗时不再记进临时打印机列表（ProgramConfig.tempPrints）
        /// </summary>
        [Fact]
        public void PrinterDeletedFromTheCustomListIsLeftOutOfTheStoredList()
        {
            GlobalCacheService.Instance.ProgramConfig = new ProgramConfig();
            GlobalCacheService.Instance.PrintConfig = new PrintConfig { PrintName = "关闭打印功能", SelfPrinters = new List<string>() };
            using (var frm = new ConfPrinterFrm(IntPtr.Zero))
            {
                frm.Show();
                frm.add_dy_printRow(Printer, "本地打印机");                       // 新增打印机 → 确定
                var rows = (FlowLayoutPanel)typeof(ConfPrinterFrm).GetField("flpPrinters", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                var row = rows.Controls.OfType<PrinterRow>().Single(r => r.PrinterName == Printer);
                // OnClick is protected on Control, so reflection raises the delete link's click
                // without real mouse input.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(row.linkLblDel, new object[] { EventArgs.Empty }); // 删除
                // The assertion comes after Close because the stored list is written when the
                // window closes.
                frm.Close();
            }
            Assert.DoesNotContain(Printer, GlobalCacheService.Instance.ProgramConfig.tempPrints);
        }

        internal static string[] Receipts()
        {
            return Directory.GetFiles(OutDir, "*.pdf");
        }

        /// <summary>打印队列走空后，比 before 多出的那张小票</summary>
        internal static string NewReceipt(string[] before)
        {
            string pdf = null;
            // The loop polls every 500 ms, up to 120 times (about 60 s). It keeps going while no
            // new PDF has appeared or lpstat still lists jobs for the printer. Whenever the queue
            // empties after a file appears, it stops at once.
            for (int i = 0; i < 120 && (pdf == null || Run("lpstat", "-o " + Printer) != ""); i++)
            {
                Thread.Sleep(500);
                // If several new PDFs exist, the one written last is taken.
                pdf = Receipts().Except(before).OrderBy(File.GetLastWriteTime).LastOrDefault();
            }
            // A null here means no receipt appeared within the polling window.
            Assert.NotNull(pdf);
            return pdf;
        }

        internal static string Run(string file, string args)
        {
            var start = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true };
            start.EnvironmentVariables["OMP_THREAD_LIMIT"] = "1"; // tesseract's own threads crawl on a busy machine (chi_sim: minutes instead of a second)
            using (var p = Process.Start(start))
            {
                // Stdout is read asynchronously before waiting, so a full pipe buffer cannot block
                // the child while the test waits for it to exit.
                var output = p.StandardOutput.ReadToEndAsync();
                Assert.True(p.WaitForExit(60000), file + " timed out");
                // Trimming makes an empty lpstat queue compare equal to "" in NewReceipt.
                return output.Result.Trim();
            }
        }
    }
}
