/*
 * Checks at startup whether an earlier settlement cycle was left unsettled and decides what
 * happens to it. Settlement reads the pending GUID from the unsettled-info cache. If there is
 * none, it only creates a new GUID. Otherwise it fetches the merchant summary for that GUID on a
 * background task and builds a SettlementItem from it. When any total is nonzero, it either asks
 * the user or stores the item as a settlement record, depending on configuration. CreateNewGuid
 * runs only after AddSettlement succeeds; keeping the old GUID merges the pending figures into the
 * current cycle.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.App.Controls;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using MelreRo.FenneVex.PluginApi;
using Newtonsoft.Json;
using MelreRo.FenneVex.Module.MobilePay;
using LFMessageBox = MelreRo.FenneVex.App.Controls.LFMessageBox;


namespace MelreRo.FenneVex.App
{
    public partial class MainFrm : BaseForm, IAppContext, IPluginFormHolder, IMessageFilter
    {
        /// <summary>
        /// 结算数据查询，字段和3.0版本命名保持一致
        /// </summary>
        private void Settlement()
        {
            // An empty or whitespace GUID means nothing was left unsettled, so the else branch
            // only starts a new cycle.
            string guid = GlobalCacheService.Instance.UnSettlementInfo.GetGuidValue();
            if (!string.IsNullOrWhiteSpace(guid))
            {
                // Set before the background query because Get_MerSummery is passed GuidValue, so
                // the summary describes the pending cycle.
                GlobalCacheService.Instance.GuidValue = guid;
                ICashWaterService _cashWaterService;
                // Used by both the dialog's No branch and the automatic branch to store the
                // pending data as a settlement record.
                _cashWaterService = new CashService(new OrderRepository(new CommonResultRepository()), new OrderRepository(new CommonResultRepository()), new WinformNotifyService());
                ICashService _cashService;
                _cashService = new CashService(new OrderRepository(new CommonResultRepository()), new OrderRepository(new CommonResultRepository()), new WinformNotifyService());
                LogUtil.BehaviorLog($"APP start Get UnSettlementInfo GUID is {guid}");
                Task.Factory.StartNew(() =>
                {
                    CommonResultRepository _crdal = new CommonResultRepository();
                    bool flag = false;
                    SettlementItem curLsSettlementData = null;

                    string data = _cashService.Get_MerSummery(GlobalCacheService.Instance.ProgramConfig.Key,
                        GlobalCacheService.Instance.ProgramConfig.SecretKey,
                        "mer.summary",
                        GlobalCacheService.Instance.ProgramConfig.Key, "", "",
                        GlobalCacheService.Instance.GuidValue, GlobalCacheService.Instance.Session.Id, 1);

                    dynamic dataJson = JsonHelper.Deserialize(data.ToString());
                    // Only a reply with message SUCCESS and status 10000 is parsed. int.Parse sits
                    // outside the try, so a non-numeric status faults the task.
                    if (dataJson != null && dataJson.message == "SUCCESS" && int.Parse(dataJson.status.ToString()) == 10000 && !string.IsNullOrEmpty(data.ToString()))
                    {
                        try
                        {
                            // Both time arguments receive the same current Unix time.
                            int unixTime = UnixTimeUtil.GetUnixTime(DateTime.Now);
                            int dateTime = UnixTimeUtil.GetUnixTime(DateTime.Now);
                            curLsSettlementData = ParseToSettlementItem3_0(data, unixTime, dateTime);
                            curLsSettlementData.mid = GlobalCacheService.Instance.Session.Id;
                            if (curLsSettlementData != null)
                            {
                                // The pending data counts only if at least one count or amount is
                                // nonzero. An all-zero summary is neither offered nor saved, and
                                // GuidValue keeps the old GUID.
                                if (curLsSettlementData.Total_paid_count != 0 ||
                                    curLsSettlementData.Total_paymoney != 0 ||
                                    curLsSettlementData.Total_pri_paymoney != 0 ||
                                    curLsSettlementData.Total_refund_money != 0 ||
                                    curLsSettlementData.Total_cancel_money != 0)
                                {
                                    flag = true;
                                }
                            }
                            else
                            {
                                LogUtil.BehaviorLog($"UnSettle is null");
                            }

                        }
                        catch (Exception ex)
                        {
                            LogUtil.ErrorLog("结算数据转化失败", ex);
                        }
                    }
                    if (!this.IsDisposed)
                    {
                        if (flag)
                        {
                            // UseSettlementNotifyNew takes precedence over the older boolean. A
                            // value of 1 prompts, 0 saves without asking, and -1 defers to
                            // UseSettlementNotify. Any other value does nothing.
                            if (GlobalCacheService.Instance.ProgramConfig.UseSettlementNotifyNew == 1 ||
                                (GlobalCacheService.Instance.ProgramConfig.UseSettlementNotify &&
                                 GlobalCacheService.Instance.ProgramConfig.UseSettlementNotifyNew == -1)
                                       )
                            {
                                if (this != null && !this.IsDisposed)
                                {
                                    Action action = () =>
                                    {
                                        var dialog = LFMessageBox.Show(this, "您有未打印的结算数据，是否要将此数据并入当前结算周期？\r\n（如果选否，会将此数据生成在结算记录页面，您可以手动进行打印）", "提示", MessageBoxButtons.YesNo);
                                        if (dialog == DialogResult.Yes)
                                        {
                                            // Yes keeps the old GUID, so the pending figures join
                                            // the current cycle.
                                            GlobalCacheService.Instance.GuidValue = guid;
                                        }
                                        else
                                        {
                                            // No stores the data as a separate record. A new GUID
                                            // is created only if saving succeeded; otherwise the
                                            // old GUID set earlier stays.
                                            if (_cashWaterService.AddSettlement(curLsSettlementData))
                                            {
                                                CreateNewGuid();
                                            }

                                        }
                                    };
                                    // Invoke runs the dialog on the UI thread and blocks this
                                    // worker until the user answers.
                                    this.Invoke(action);
                                }
                            }
                            else if (GlobalCacheService.Instance.ProgramConfig.UseSettlementNotifyNew == 0 ||
                                (!GlobalCacheService.Instance.ProgramConfig.UseSettlementNotify &&
                                 GlobalCacheService.Instance.ProgramConfig.UseSettlementNotifyNew == -1)
                                       )
                            {
                                if (_cashWaterService.AddSettlement(curLsSettlementData))
                                {
                                    CreateNewGuid();
                                }
                                else
                                {
                                    // Saving failed, so the pending cycle continues under the old
                                    // GUID.
                                    GlobalCacheService.Instance.GuidValue = guid;
                                }
                            }
                        }
                    }

                }).ContinueWith(t =>
                {
                    // Reading Exception marks the fault as observed; nothing else is done with it.
                    var ex = t.Exception;
                }, TaskContinuationOptions.OnlyOnFaulted)
              .ContinueWith(t =>
              {
                  // Runs whether the fault handler ran or was canceled, and disposes that
                  // preceding continuation task.
                  t.Dispose();
              });
            }
            else
            {
                CreateNewGuid();
            }
        }

    }
}
