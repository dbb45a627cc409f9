using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Speech.Synthesis;

namespace MelreRo.FenneVex.Common
{
    /// <summary>
    /// 收款语音播报
    /// </summary>
    public class SpeechHelper
    {
        private static readonly SpeechHelper _instance = new SpeechHelper();

        public static SpeechHelper Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 程序目录有 SpeechSound\{text}.mp3 时由 playMp3 播放；否则以语音合成朗读 text（Windows 用 System.Speech，其他系统用 espeak-ng）；无法合成时由 playSound 播放提示音
        /// </summary>
        public void SpeechPaySuccess(string text, Action playMp3, Action playSound)
        {
            if (File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SpeechSound", text + ".mp3")))
            {
                playMp3();
            }
            else if (!Speak(text))
            {
                playSound();
            }
        }

        private static bool Speak(string text)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return WindowsSpeech.Speak(text);
            }
            try
            {
                Process.Start(new ProcessStartInfo("espeak-ng", "-v cmn \"" + text.Replace("\"", "") + "\"") { UseShellExecute = false });
                return true;
            }
            catch (Win32Exception ex)
            {
                LogUtil.ErrorLog("SpeechHelper: espeak-ng 不可用", ex);
                return false;
            }
        }

        /// <summary>
        /// System.Speech 只在 Windows 下加载
        /// </summary>
        private static class WindowsSpeech
        {
            private static readonly SpeechSynthesizer _synthesizer = new SpeechSynthesizer();

            public static bool Speak(string text)
            {
                try
                {
                    _synthesizer.SpeakAsync(text);
                    return true;
                }
                catch (InvalidOperationException ex)
                {
                    LogUtil.ErrorLog("SpeechHelper", ex);
                    return false;
                }
            }
        }
    }
}
