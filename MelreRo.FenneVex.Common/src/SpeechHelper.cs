/*
 * Announces a payment by one of three routes, tried in order: a prerecorded mp3 named after the
 * text, speech synthesis of the text, or a fallback sound. The caller supplies the playback
 * actions; this class only decides which one runs. It uses one shared instance and one static
 * synthesizer.
 */
using System;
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

        private static readonly SpeechSynthesizer _synthesizer = new SpeechSynthesizer();

        public static SpeechHelper Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 程序目录有 SpeechSound\{text}.mp3 时由 playMp3 播放；否则以框架的语音合成（System.Speech）朗读 text；无法合成时由 playSound 播放提示音
        /// </summary>
        public void SpeechPaySuccess(string text, Action playMp3, Action playSound)
        {
            // The file name is the text itself. For example, text "12.50" looks for
            // SpeechSound\12.50.mp3 under the program folder.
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
            try
            {
                // SpeakAsync returns at once and queues the text. Only an
                // InvalidOperationException thrown by this call makes Speak report failure.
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
