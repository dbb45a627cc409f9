/*
 * Plays one sound file at a time through a single SoundPlayer, which is created on first use and
 * held by a lazily created singleton. PlaySound stops whatever is playing, then plays the given
 * file, and reloads only when the path differs from the last one. Any error is logged, not thrown.
 */
using MelreRo.FenneVex.Common;
using System;
using System.IO;
using System.Media;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 声音服务
    /// </summary>
    public class SoundService
    {
        private static object locker = new object();

        private static SoundService instance = null;

        public static SoundService Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (locker)
                    {
                        // 如果类的实例不存在则创建，否则直接返回
                        if (instance == null)
                            instance = new SoundService();
                    }
                }
                return instance;
            }
        }

        private SoundService()
        {
        }

        private SoundPlayer soundPlayer;
        public void PlaySound(string soundPath)
        {
            try
            {
                StopSound();
                // A null, empty or missing path only stops the current sound and plays nothing.
                if (!string.IsNullOrEmpty(soundPath) && File.Exists(soundPath))
                {
                    if (soundPlayer == null)
                        soundPlayer = new SoundPlayer();
                    // Repeated calls with the same path skip Load and reuse the loaded file. Play
                    // is asynchronous, so the method returns while the sound is still playing.
                    if (soundPlayer.SoundLocation != soundPath)
                    {
                        soundPlayer.SoundLocation = soundPath;
                        soundPlayer.Load();
                    }
                    soundPlayer.Play();
                }
            }
            catch (Exception exception)
            {
                LogUtil.EventLog(string.Format("PlaySound error file {0}", soundPath), exception);
            }
        }

        public void StopSound()
        {
            try
            {
                // Before the first PlaySound there is no player, so stopping does nothing.
                if (soundPlayer != null)
                    soundPlayer.Stop();
            }
            catch (Exception exception)
            {

            }
        }
    }
}
