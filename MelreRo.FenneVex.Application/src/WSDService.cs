/*
 * Fetches a QR code address from the server on a background thread and reports the outcome through
 * OnDataLoadCompeleted. One shared instance is reached through Instance. LoadData starts a worker
 * only when no load is marked in progress. DoLoadData reads Key and SecretKey from
 * GlobalCacheService's program config, calls WSDRepository.GetQRCode and raises the event with
 * Status 1 and the URL in Data, or Status 0 and a message in Info. StopLoadData aborts the worker
 * and clears the in-progress flag so a later LoadData can start again.
 */
using System;
using System.Threading;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Infrastructure.Repository;
using MelreRo.FenneVex.Domain.Enum;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 二维码相关服务
    /// </summary>
    public class WSDService
    {
        #region 声明

        /// <summary>
        /// Guards creation of the single instance. Instance checks for null both before and after
        /// taking the lock, so only the first callers pay for locking and two racing threads do not
        /// build two instances.
        /// </summary>
        private static Object locker = new Object();
        private static WSDService instance = null;
        public static WSDService Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (locker)
                    {
                        if (instance == null)
                        {
                            instance = new WSDService();
                        }
                    }
                }

                return instance;
            }
        }


        /// <summary>
        /// Worker thread and in-progress flag shared by LoadData, DoLoadData and StopLoadData.
        /// isLoading is set before the thread starts and cleared when a run finishes or is stopped.
        /// </summary>
        private Thread threadLoad;
        private bool isLoading;

        /// <summary>
        /// 初始化数据
        /// </summary>
        public event EventHandler<WSDServiceEventArgs> OnDataLoadCompeleted;
        #endregion

        #region 构造函数

        /// <summary>
        /// Private, so instances come only through Instance.
        /// </summary>
        private WSDService()
        {

        }

        #endregion
        #region 公有方法  
        /// <summary>
        ///数据初始化
        /// </summary>
        public void LoadData()
        {
            if (!isLoading)
            {
                isLoading = true;
                this.threadLoad = new Thread(DoLoadData);
                // A background thread does not keep the process alive, so the application can exit
                // while a server call is still pending.
                this.threadLoad.IsBackground = true;
                this.threadLoad.Start();
            }
        }

        private void DoLoadData()
        {
            try
            {
                /*1. 向服务端发送二维码查询请求*/
                WSDServiceEventArgs args = new WSDServiceEventArgs();

                WSDRepository repository = new WSDRepository();
                // Credentials are read from the global program config at call time, so a config
                // change takes effect on the next LoadData.
                ResponseModel response = repository.GetQRCode(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey);

                if (response != null)
                {
                    if (response.Result == RepositoryCode.Success)
                    {
                        /*成功，返回二维码的URL*/
                        args.Status = 1;
                        // A null Data here throws, and the general catch below reports it as
                        // Status 0 with the exception message.
                        args.Data = response.Data.ToString();
                    }
                    else
                    {
                        args.Status = 0;
                        args.Info = response.Info;
                    }
                }
                else
                {
                    args.Status = 0;
                    args.Info = "无法获取二维码数据";
                }

                // The event is raised on the worker thread, so a form handler must marshal to its
                // UI thread before touching controls. An exception thrown by a handler is caught
                // below and reported as a second, failing event.
                if (OnDataLoadCompeleted != null)
                {
                    OnDataLoadCompeleted(this, args);
                }
            }
            catch (ThreadAbortException)
            {

            }
            catch (Exception ex)
            {
                WSDServiceEventArgs failArgs = new WSDServiceEventArgs();
                failArgs.Status = 0;
                failArgs.Info = ex.Message;
                // Copies the delegate to a local first, so the null check and the call see the
                // same subscriber list.
                EventHandler<WSDServiceEventArgs> handler = OnDataLoadCompeleted;
                if (handler != null)
                {
                    handler(this, failArgs);
                }
            }
            // Not reached after an abort, because ThreadAbortException is raised again at the end
            // of its catch block; StopLoadData clears the flag for that case.
            this.isLoading = false;
        }

        /// <summary>
        ///停止初始化
        /// </summary>
        public void StopLoadData()
        {
            if (threadLoad != null)
            {
                // Abort raises ThreadAbortException in the worker, which DoLoadData catches
                // without raising the event, so subscribers hear nothing for a stopped load.
                threadLoad.Abort();
                threadLoad = null;
            }
            this.isLoading = false;
        }
        #endregion
    }
}
