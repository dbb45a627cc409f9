// Stand-in for the vendor's ImageProcessHandler.dll: recognises the text of a binarised bitmap by
// handing it on to Debian's tesseract-ocr command. Only the member the project calls is here.
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ImageProcessHandler
{
    public static class ImageProcess
    {
        /// <summary>
        /// Reads the characters in <paramref name="bitmap"/>. The template file and the tuning
        /// numbers of the vendor's matcher have no meaning for tesseract and are not used.
        /// </summary>
        public static string G001(Bitmap bitmap, string zmPath, int a, int b, int c, int d, bool e, int f)
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
            try
            {
                bitmap.Save(file, ImageFormat.Png);
                var info = new ProcessStartInfo("tesseract", "\"" + file + "\" stdout --psm 7")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true
                };
                using (var process = Process.Start(info))
                {
                    string text = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    return text.Trim();
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
