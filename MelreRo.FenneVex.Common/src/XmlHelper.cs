/*
 * Saves any object to an XML file with XmlSerializer and reads one back, creating folders on save.
 * Reading turns every failure into default(T) with a log entry, while writing lets exceptions
 * reach the caller.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace MelreRo.FenneVex.Common
{
    /// <summary>
    /// XML 序列化到文件与从文件反序列化
    /// </summary>
    public static class XmlHelper
    {
        /// <summary>
        /// 从文件反序列化；文件不存在或无法读取时返回 default(T)
        /// </summary>
        public static T XmlDeserializeFromFile<T>(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return default(T);
            }
            try
            {
                using (var stream = File.OpenRead(path))
                {
                    // A file holding another root element or a malformed document fails here and
                    // becomes default(T).
                    return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("XmlDeserializeFromFile " + path, ex);
                return default(T);
            }
        }

        public static void XmlSerializeToFile(object obj, string path)
        {
            // A bare file name has no directory part, so no folder is created and the path is used
            // as given.
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // The object is serialized into memory first, so a serialization error leaves any
            // existing file untouched. The file is overwritten only once the whole XML is ready.
            using (var stream = new MemoryStream())
            {
                new XmlSerializer(obj.GetType()).Serialize(stream, obj);
                File.WriteAllBytes(path, stream.ToArray());
            }
        }
    }
}
