// Stand-in for the framework's System.Speech (Mono has none): SpeechSynthesizer hands the text on
// to Debian's espeak-ng, Mandarin voice for Chinese text. Where there is no sound device
// (/dev/snd), the speech is written to a WAV file in the Speech folder beside the program instead.
// Only the members the program calls are here.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.Speech.Synthesis
{
    public enum SynthesizerState
    {
        Ready,
        Speaking,
        Paused
    }

    public class Prompt
    {
        internal Prompt()
        {
        }
    }

    public sealed class SpeechSynthesizer : IDisposable
    {
        private const int SIGCONT = 18, SIGSTOP = 19;
        private readonly object sync = new object();
        private Task queue = Task.FromResult(0);
        private Process speaking;
        private int pending;
        private bool paused, disposed;

        [DllImport("libc")]
        private static extern int kill(int pid, int signal);

        public SynthesizerState State
        {
            get
            {
                lock (sync)
                    return pending == 0 ? SynthesizerState.Ready : paused ? SynthesizerState.Paused : SynthesizerState.Speaking;
            }
        }

        /// <summary>Queues the text; it is spoken after the texts queued before it.</summary>
        public Prompt SpeakAsync(string textToSpeak)
        {
            if (disposed)
                throw new ObjectDisposedException(nameof(SpeechSynthesizer));
            lock (sync)
            {
                pending++;
                queue = queue.ContinueWith(_ => Speak(textToSpeak));
            }
            return new Prompt();
        }

        public void Pause()
        {
            Signal(SIGSTOP, true);
        }

        public void Resume()
        {
            Signal(SIGCONT, false);
        }

        /// <summary>Texts already queued are still spoken to the end.</summary>
        public void Dispose()
        {
            disposed = true;
        }

        private void Signal(int signal, bool pause)
        {
            lock (sync)
            {
                paused = pause;
                if (speaking != null)
                    kill(speaking.Id, signal);
            }
        }

        private void Speak(string text)
        {
            try
            {
                Run(text);
            }
            finally
            {
                lock (sync)
                {
                    pending--;
                    speaking = null;
                }
            }
        }

        private void Run(string text)
        {
            string arguments = "--stdin -v " + (text.Any(c => c >= 0x4E00 && c <= 0x9FFF) ? "cmn" : "en");
            if (!Directory.Exists("/dev/snd"))
            {
                string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Speech");
                Directory.CreateDirectory(folder);
                arguments += " -w \"" + Path.Combine(folder, DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".wav") + "\"";
            }
            ProcessStartInfo start = new ProcessStartInfo("espeak-ng", arguments) { UseShellExecute = false, RedirectStandardInput = true };
            Process process = Process.Start(start);
            lock (sync)
            {
                speaking = process;
                if (paused)
                    kill(process.Id, SIGSTOP);
            }
            process.StandardInput.Write(text);
            process.StandardInput.Close();
            process.WaitForExit();
        }
    }
}
