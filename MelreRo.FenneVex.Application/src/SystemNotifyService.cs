/*
 * Fetches the system notice from the server, keeps the last delivered one in memory and raises an
 * event when a new one arrives. One shared instance is created lazily. Callers invoke
 * LoadSystemNotify to poll, subscribe to the event to receive changes, and read
 * GetCacheSystemNotify for the last delivered notice. A notice counts as new when its PubTime
 * differs from the cached one, and a null response, an unsuccessful result or an empty payload
 * clears the cache.
 */
using System;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Infrastructure.Repository;
using MelreRo.FenneVex.Domain.Model;
using Newtonsoft.Json;
using MelreRo.FenneVex.Common;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 系统通知逻辑实现类
    /// </summary>
    public class SystemNotifyService
    {
        /// <summary>
        /// 单例模式相关
        /// </summary>
        private static readonly object locker = new object();
        private static SystemNotifyService instance = null;
        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from each constructing
        /// an instance.
        /// </summary>
        public static SystemNotifyService Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (locker)
                    {
                        if (instance == null)
                        {
                            instance = new SystemNotifyService();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// 缓存系统通知信息
        /// </summary>
        private SystemNotifyInfo cacheNotifyInfo = null;
        /// <summary>
        /// 系统通知更新事件
        /// </summary>
        public event EventHandler<SystemNotifyEventArgs> OnSystemNotifyReveived = null;

        private CommonResultRepository _commonResultRepository = new CommonResultRepository();
        private SystemNotifyService()
        {

        }

        /// <summary>
        /// 加载系统通知信息
        /// </summary>
        public void LoadSystemNotify()
        {
            // The request parameters come from the key and secret key in the global program
            // configuration, so that configuration must be loaded before this is called.
            var common = _commonResultRepository.GetParameters(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey);
            var systemNotifyResp = _commonResultRepository.Request(ServerUrlConfig.SystemNotifyUrl, common, true);

            if (systemNotifyResp != null)
            {
                //获取到结果
                if (systemNotifyResp.Result == Domain.Enum.RepositoryCode.Success && systemNotifyResp.Data != null)
                {
                    var notifyInfo = JsonHelper.Deserialize<SystemNotifyInfo>(systemNotifyResp.Data.ToString());

                    if (notifyInfo != null)
                    {
                        // With no cached notice, any successfully parsed notice counts as changed.
                        bool hasChanged = true;
                        //存在缓存
                        if (cacheNotifyInfo != null)
                        {
                            // Example: if the cached PubTime equals the fetched one, this gives
                            // false, so no event fires and the cache keeps the earlier object.
                            hasChanged = cacheNotifyInfo.PubTime != notifyInfo.PubTime;
                        }

                        //有更改时通知外部逻辑并更新缓存
                        if (hasChanged && OnSystemNotifyReveived != null)
                        {
                            // The cache is replaced only when a handler is attached, so a notice
                            // fetched with no subscribers is still treated as new on a later call
                            // once one subscribes.
                            cacheNotifyInfo = notifyInfo;
                            SystemNotifyEventArgs args = new SystemNotifyEventArgs();
                            args.Info = notifyInfo;
                            OnSystemNotifyReveived(this, args);
                        }
                    }
                    else
                    {
                        // Clearing the cache here means the next valid notice is reported as new.
                        cacheNotifyInfo = null;
                    }
                }
                else
                {
                    cacheNotifyInfo = null;
                }
            }
            else
            {
                cacheNotifyInfo = null;
            }
        }
        /// <summary>
        /// 获取缓存
        /// </summary>
        /// <returns></returns>
        public SystemNotifyInfo GetCacheSystemNotify()
        {
            // Returns null before the first delivered notice and after any load that cleared the
            // cache.
            return cacheNotifyInfo;
        }
    }

    /// <summary>
    /// 系统通知参数对象
    /// </summary>
    public class SystemNotifyEventArgs : EventArgs
    {
        private SystemNotifyInfo info;
        /// <summary>
        /// 通知信息
        /// </summary>
        public SystemNotifyInfo Info
        {
            get { return info; }
            set { info = value; }
        }
    }
}
