/*
 * Holds the check-in ring settings, which are a sound-effect flag, a custom ring path and a
 * default-ring flag, and round-trips them through indented JSON with Newtonsoft.Json. Parse turns
 * empty text, or text that throws while deserializing, into a fresh default instance. ToString
 * produces the text that Parse reads back.
 */
using Newtonsoft.Json;

namespace MelreRo.FenneVex.Application
{
    public class CheckInConfig
    {
        /// <summary>
        /// These defaults are what Parse hands back on empty or unparsable input: sound on, default
        /// ring used, no custom path.
        /// </summary>
        public CheckInConfig()
        {
            this.UseSoundEffect = true;
            this.CustomRingPath = string.Empty;
            this.IsUseDefaultRing = true;
        }

        public string CustomRingPath { get; set; }

        public bool IsUseDefaultRing { get; set; }

        #region 点赞功能设置

        private bool useSoundEffect = true;

        public bool UseSoundEffect
        {
            get { return useSoundEffect; }
            set { useSoundEffect = value; }
        }


        #endregion

        /// <summary>
        /// 解析字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static CheckInConfig Parse(string str)
        {
            CheckInConfig config = null;

            // Null or empty text, such as when the caller found no file, skips deserialization and
            // yields defaults.
            if(string.IsNullOrEmpty(str))
            {
                config = new CheckInConfig();
            }
            else
            {
                try
                {
                    config = JsonConvert.DeserializeObject<CheckInConfig>(str);
                }
                catch
                {
                    // Any deserialization exception is swallowed here and defaults are returned,
                    // so bad text never reaches the caller as an exception.
                    config = new CheckInConfig();
                }
            }

            return config;
        }

        /// <summary>
        /// 序列化JSON字符串
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // GlobalCacheService writes this indented JSON to disk and feeds it back through Parse
            // on the next Init.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }
    }
}
