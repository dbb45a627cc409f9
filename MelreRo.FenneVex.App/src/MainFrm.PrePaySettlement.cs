/*
 * Checks in the background for pending pre-authorization settlement data and decides whether to
 * save it as a settlement record. A thread-pool task requests a merchant summary from the cash
 * service and parses it into a settlement item. The item counts as having data when any of its
 * four totals is nonzero. The notify settings then decide whether the user is asked first on the
 * UI thread or the item is stored at once through AddSettlement. Continuations observe any fault
 * the task raises.
 */
using System;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Infrastructure.Repository;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Domain.Model;
using Newtonsoft.Json;
using MelreRo.FenneVex.App.Controls;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;

namespace MelreRo.FenneVex.App
{
    public partial class MainFrm : BaseForm, IAppContext, IPluginFormHolder, IMessageFilter
    {


        #region 预授权结算
        private void PrePaySettlement()
        {
            // The MAC address is read here, before the task starts, and is passed to the summary
            // request.
            string strGuidValue = _macAddress;

            //计算将要结算的预授权金额
            ICashWaterService _cashWaterService = new CashService(new OrderRepository(new CommonResultRepository()), new OrderRepository(new CommonResultRepository()), new WinformNotifyService());
            ICashService _cashService = new CashService(new OrderRepository(new CommonResultRepository()), new OrderRepository(new CommonResultRepository()), new WinformNotifyService());
            CommonResultRepository commonResultRepository = new CommonResultRepository();

            Action action = () =>
            {
                bool HasData = false;
                Domain.Model.SettlementItem settlementItem = null;
                #region 将本次结算数据生成到数据库中
                var unResult = _cashService.Get_PrepayMerSummery(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, "mer.summary", GlobalCacheService.Instance.ProgramConfig.Key, "", "", strGuidValue, GlobalCacheService.Instance.Session.Id, 1);
                dynamic unSettle = JsonHelper.Deserialize(unResult.ToString());
                // Only a SUCCESS message with status 10000 is parsed; any other response leaves
                // HasData false, so nothing is shown or stored.
                if (unSettle != null && unSettle.message == "SUCCESS" && int.Parse(unSettle.status.ToString()) == 10000 && !string.IsNullOrEmpty(unResult.ToString()))
                {
                    try
                    {
                        // Both bounds take the current Unix time, so the parsed item is stamped
                        // with the moment of this check.
                        var st = UnixTimeUtil.GetUnixTime(DateTime.Now);
                        var en = UnixTimeUtil.GetUnixTime(DateTime.Now);
                        settlementItem = ParseToPrepaySettlement(unResult, st, en);
                        settlementItem.mid = GlobalCacheService.Instance.Session.Id;

                        if (settlementItem != null)
                        {
                            // For example, an item whose paid count, pay money, pri pay money and
                            // cancel money are all zero keeps HasData false and is skipped.
                            if (settlementItem.Total_paid_count != 0 || settlementItem.Total_paymoney != 0 || settlementItem.Total_pri_paymoney != 0 || settlementItem.Total_cancel_money != 0)
                            {
                                HasData = true;
                            }
                        }
                        else
                        {
                            LogUtil.BehaviorLog($"UnSettle is null");
                        }
                    }
                    catch (Exception ex)
                    {
                        // A parse failure is only logged and leaves HasData false.
                        LogUtil.ErrorLog("结算数据转化失败", ex);
                    }
                }
                #endregion

                // The task may finish after the form has been closed, so the form is checked
                // before any prompt or save.
                if (!IsDisposed)
                {
                    #region 结算提示
                    if (HasData)
                    {
                        // Because && binds tighter than ||, a UseSettlementNotifyNew value of 1
                        // always prompts, and -1 falls back to the UseSettlementNotify flag.
                        if (GlobalCacheService.Instance.ProgramConfig.UseSettlementNotifyNew == 1 || GlobalCacheService.Instance.ProgramConfig.UseSettlementNotify && GlobalCacheService.Instance.ProgramConfig.UseSettlementNotifyNew == -1)
                        {
                            if (this != null && !IsDisposed)
                            {
                                Action view = () =>
                                {
                                    try
                                    {
                                        // Any answer other than Yes stores the item as a
                                        // settlement record that can be printed manually. Yes
                                        // stores nothing here.
                                        if (LFMessageBox.Show(this, "您有未打印的预授权结算数据，是否要将此预授权数据并入当前结算周期？\r\n（如果选否，会将此数据生成在结算记录页面，您可以手动进行打印）", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                                        {
                                            _cashWaterService.AddSettlement(settlementItem);
                                        }
                                    }
                                    catch
                                    {

                                    }
                                };
                                // Invoke runs the dialog on the UI thread and blocks the task
                                // until the dialog closes.
                                Invoke(view); return;
                            }
                        }
                        else if (GlobalCacheService.Instance.ProgramConfig.UseSettlementNotifyNew == 0 || (!GlobalCacheService.Instance.ProgramConfig.UseSettlementNotify && GlobalCacheService.Instance.ProgramConfig.UseSettlementNotifyNew == -1))
                        {
                            // This branch saves the item without asking when the value is 0, or
                            // when it is -1 and the older flag is off; any other value saves
                            // nothing.
                            _cashWaterService.AddSettlement(settlementItem);
                        }
                    }
                    #endregion
                }
            };
            // Reading Exception in the OnlyOnFaulted continuation marks the fault as observed. The
            // final continuation disposes the task of that first continuation.
            Task.Factory.StartNew(action).ContinueWith((t) =>
            {
                var e = t.Exception;
            },
            TaskContinuationOptions.OnlyOnFaulted)
            .ContinueWith((t) => { t.Dispose(); });
        }
        #endregion

    }
}
