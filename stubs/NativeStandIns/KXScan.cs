// Stand-in for the barcode scanner's keyboard hook KXScan.dll (stubs/native/kxscan.c hands
// InstallHook and UnHook on to here). The scanner is stood in for by a named pipe: each line written
// to it is one scanned code. Its path is the environment variable KXSCAN_FIFO, else scanner.fifo
// beside the program; the pipe is made when missing.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace NativeStandIns
{
    public static class KXScan
    {
        private delegate int InstallCall(int time, IntPtr codeFunc, IntPtr hscodeFunc);
        private delegate int UnHookCall();

        private static readonly object sync = new object();
        private static IntPtr payCallback, productCallback;
        private static SynchronizationContext context;
        private static Thread reader;

        [DllImport("libKXScan.so")]
        private static extern void standin_code_call(IntPtr callback, string code, int length);

        [DllImport("libc")]
        private static extern int mkfifo(string path, int mode);

        /// <summary>
        /// Hands each scanned code to <paramref name="codeFunc"/>, or to <paramref name="hscodeFunc"/>
        /// when it is shorter than a payment code (16 digits and more; shorter ones are goods
        /// barcodes), on the thread that installed the hook, as a keyboard hook calls back.
        /// </summary>
        public static int InstallHook(int time, IntPtr codeFunc, IntPtr hscodeFunc)
        {
            lock (sync)
            {
                payCallback = codeFunc;
                productCallback = hscodeFunc;
                context = SynchronizationContext.Current;
                if (reader == null)
                {
                    reader = new Thread(Read) { IsBackground = true, Name = "KXScan" };
                    reader.Start();
                }
                return 1;
            }
        }

        /// <summary>Codes scanned from now on reach no callback.</summary>
        public static int UnHook()
        {
            lock (sync)
            {
                int installed = payCallback != IntPtr.Zero ? 1 : 0;
                payCallback = productCallback = IntPtr.Zero;
                return installed;
            }
        }

        private static void Read()
        {
            string path = Environment.GetEnvironmentVariable("KXSCAN_FIFO")
                ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scanner.fifo");
            if (!File.Exists(path) && mkfifo(path, Convert.ToInt32("666", 8)) != 0)
                return;
            while (true)
            {
                // Opening waits for a writer; the pipe ends when the writer closes it.
                using (StreamReader lines = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read)))
                {
                    string code;
                    while ((code = lines.ReadLine()) != null)
                        if (code.Trim().Length > 0)
                            Deliver(code.Trim());
                }
            }
        }

        private static void Deliver(string code)
        {
            IntPtr callback;
            SynchronizationContext target;
            lock (sync)
            {
                callback = code.Length >= 16 ? payCallback : productCallback;
                target = context;
            }
            if (callback == IntPtr.Zero)
                return;
            if (target != null)
                target.Post(_ => standin_code_call(callback, code, code.Length), null);
            else
                standin_code_call(callback, code, code.Length);
        }
    }
}
