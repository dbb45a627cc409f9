/*
 * Keeps one guid string and writes the whole object to an XML file through XmlHelper each time
 * that string changes. Load restores the object from a path, or creates an empty instance when the
 * file is missing or unreadable. In both cases Load records the path in the static ConfigPath that
 * Save writes to.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Config;
using System;
using System.IO;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 任务锁，多线程批量结算时将最后一笔单号锁住
    /// 保证在批量结算完成后再批量打印小票
    /// </summary>
    public class UnSettlementInfo
    {
        /// <summary>
        /// Public so XmlHelper serializes it; RemoveGuidValue resets it to empty.
        /// </summary>
        public string guid = string.Empty;


        #region 公有方法
        /// <summary>
        /// 获取factid锁
        /// </summary>
        /// <returns></returns>
        public string GetGuidValue()
        {
            return guid;
        }

        /// <summary>
        /// 添加factid锁
        /// </summary>
        /// <param name="strGuidValue"></param>
        public void AddGuidValue(string strGuidValue)
        {
            // Replaces any value already held, since only one guid is kept, and persists it at
            // once.
            guid = strGuidValue;
            Save();
        }

        /// <summary>
        /// 解除factid锁
        /// </summary>
        public void RemoveGuidValue()
        {
            guid = string.Empty;
            Save();
        }
        #endregion 

        #region 序列化类
        /// <summary>
        /// Static, so saves from every instance share one lock and one target path.
        /// </summary>
        public static object locker = new object();
        public static string ConfigPath = string.Empty;

        private void Save()
        {
            //防止多线程执行，加锁
            lock (locker)
            {
                try
                {
                    // Until Load has set a path, ConfigPath is empty and Save writes nothing.
                    if (!string.IsNullOrWhiteSpace(ConfigPath))
                    {
                        XmlHelper.XmlSerializeToFile(this, ConfigPath);
                    }
                }
                catch (Exception ex)
                {
                    // A failed write is logged rather than thrown, so callers of Add and Remove
                    // carry on.
                    LogUtil.ErrorLog(string.Format("UnSettlementInfo save error"), ex);
                }
            }
        }

        public static UnSettlementInfo Load(string filePath)
        {
            UnSettlementInfo info = null;
            if (!string.IsNullOrWhiteSpace(filePath) && File.Exists(filePath))
            {
                try
                {
                   info = XmlHelper.XmlDeserializeFromFile<UnSettlementInfo>(filePath);
                   // Set only after a successful read; the fallback below covers the other cases.
                   ConfigPath = filePath;
                }
                catch (Exception ex)
                {
                    LogUtil.ErrorLog(string.Format("UnSettlementInfo load error"), ex);
                }
            }

            if (info == null)
            {
                info = new UnSettlementInfo();
                // The requested path is recorded even when loading failed, so the first Save
                // creates or overwrites the file there.
                ConfigPath = filePath;
            }

            return info;
        }
        #endregion
    }
}
