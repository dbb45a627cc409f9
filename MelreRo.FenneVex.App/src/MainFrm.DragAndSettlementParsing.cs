using System;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.App.Controls;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Resources;
using Newtonsoft.Json.Linq;

namespace MelreRo.FenneVex.App
{
    public partial class MainFrm : BaseForm, IAppContext, IPluginFormHolder, IMessageFilter
    {
        /// <summary>
        /// 扫码枪输入步骤（1：把条码交给当前插件的支付控件）
        /// </summary>
        private static int tempSetp;

        /// <summary>
        /// 退出程序：确认后停止键盘监控，上报下线行为，再退出
        /// </summary>
        private void ClosedForm()
        {
            // Only OK continues. Cancel or closing the box leaves the program running.
            if (LFMessageBox.Show(this, "是否确认退出程序？", "退出", MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            // Failures while stopping the monitor or reporting are swallowed, so once the user
            // confirms, the exit below is always reached.
            try
            {
                var result = ComputerUtil.Instance.StopMonitor();
                LogUtil.BehaviorLog(string.Format("main StopMonitor result is {0}", result));
                _otherService.Behavior(_macAddress, GlobalCacheService.Instance.Version, _systemtype, "behav.soft.off");
            }
            catch
            { }
            // The tray icon is removed here: left to the finalizer, exit hangs under Mono.
            notifyIcon.Dispose();
            Environment.Exit(0);
        }

        /// <summary>
        /// 置顶按钮：切换置顶并保存
        /// </summary>
        private void FixForm()
        {
            // The one-argument overload sets FixStatus first, so the saved IsTop is already the
            // new state.
            FixForm(!FixStatus);
            GlobalCacheService.Instance.ProgramConfig.IsTop = FixStatus;
            GlobalCacheService.Instance.SaveConfig();
        }

        /// <summary>
        /// 设置窗口是否总在最前端，并换置顶按钮图片
        /// </summary>
        public void FixForm(bool isFix)
        {
            FixStatus = isFix;
            TopMost = isFix;
            btnFix.Tag = isFix ? "icon_fix_{0}.png" : "icon_unfix_{0}.png";
            btnFix.BackgroundImage = ImagesContainer.GetImage(string.Format(btnFix.Tag.ToString(), "normal"));
        }

        #region 鼠标拖动窗体
        private void DragFormDown(object sender, MouseEventArgs e)
        {
            // The pointer's offset inside the form, less one pixel, is kept so DragFormMove holds
            // that point under the cursor. E.g. a press at (30, 10) stores (29, 9), and with the
            // cursor at (500, 300) the form moves to (471, 291).
            _formX = e.X - 1;
            _formY = e.Y - 1;
        }

        /// <summary>
        /// 标题栏上的标签：加上标签的位置
        /// </summary>
        private void LabelDragFormDown(object sender, MouseEventArgs e)
        {
            var control = (Control)sender;
            // Label coordinates are relative to the label, so adding its Left and Top gives form
            // coordinates.
            _formX = e.X + control.Left - 1;
            _formY = e.Y + control.Top - 1;
        }

        /// <summary>
        /// 用户区里的控件：加上控件及其容器的位置
        /// </summary>
        private void PictureBoxDragFormDown(object sender, MouseEventArgs e)
        {
            var control = (Control)sender;
            // The control's parent is expected to sit directly on the form.
            _formX = e.X + control.Left + control.Parent.Left - 1;
            _formY = e.Y + control.Top + control.Parent.Top - 1;
        }

        private void DragFormMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Left = Cursor.Position.X - _formX;
                Top = Cursor.Position.Y - _formY;
            }
        }
        #endregion

        /// <summary>
        /// 由结算汇总（mer.summary，3.0 字段）生成结算记录：每个钱包块的成功、退款、实收、撤销及合计；
        /// dgpay 块可缺，其他缺失或解析失败返回 null
        /// </summary>
        private SettlementItem ParseToSettlementItem3_0(string json, int addtime = 0, int cleartime = 0)
        {
            try
            {
                var itemObj = JObject.Parse(json);
                // An empty or missing stime or etime falls back to addtime or cleartime, and a
                // missing id gives 0. A non-numeric value throws, and the whole record becomes
                // null.
                var ret = new SettlementItem
                {
                    GuidValue = GlobalCacheService.Instance.GuidValue,
                    StartTime = string.IsNullOrEmpty((string)itemObj["stime"]) ? addtime : int.Parse(itemObj["stime"].ToString()),
                    EndTime = string.IsNullOrEmpty((string)itemObj["etime"]) ? cleartime : int.Parse(itemObj["etime"].ToString()),
                    ServerId = string.IsNullOrEmpty((string)itemObj["id"]) ? 0 : int.Parse(itemObj["id"].ToString())
                };
                // 钱包块名与记录字段前缀
                string[,] wallets = { { "alipay", "Alipay" }, { "wxpay", "Wxpay" }, { "bdpay", "Bdpay" }, { "cashpay", "Cashpay" }, { "best", "Bestpay" }, { "unpay", "Unpay" }, { "dgpay", "Dgpay" } };
                for (int i = 0; i < wallets.GetLength(0); i++)
                {
                    // A missing block other than dgpay leaves block null, so the first read below
                    // throws and the record becomes null.
                    var block = itemObj[wallets[i, 0]];
                    if (block == null && wallets[i, 0] == "dgpay")
                        continue;
                    // The property name is the prefix plus the field, e.g. "Alipay" + "_paid_num"
                    // gives Alipay_paid_num. Int properties parse as int and all others as float.
                    // A missing property or key throws.
                    Action<string, string> set = (field, key) =>
                    {
                        var property = typeof(SettlementItem).GetProperty(wallets[i, 1] + field);
                        property.SetValue(ret, property.PropertyType == typeof(int) ? (object)int.Parse(block[key].ToString()) : float.Parse(block[key].ToString()));
                    };
                    set("_paid_num", "succ_count");
                    set("_paid_money", "succ_money");
                    set("_refunded_num", "ref_count");
                    set("_refunded_money", "ref_money");
                    set("_total_pri_paymoney", "pri_money");
                    set("_canceled_num", "cancel_count");
                    set("_canceled_money", "cancel_money");
                    ret.Total_paid_count += int.Parse(block["succ_count"].ToString());
                    ret.Total_paymoney += double.Parse(block["succ_money"].ToString());
                    ret.Total_pri_paymoney += double.Parse(block["pri_money"].ToString());
                    ret.Total_refund_money += double.Parse(block["ref_money"].ToString());
                    ret.Total_cancel_money += double.Parse(block["cancel_money"].ToString());
                }
                // Rounding happens once, after summing. E.g. 0.1 + 0.2 gives 0.30000000000000004,
                // which is stored as 0.3.
                ret.Total_paymoney = Math.Round(ret.Total_paymoney, 2);
                ret.Total_pri_paymoney = Math.Round(ret.Total_pri_paymoney, 2);
                ret.Total_refund_money = Math.Round(ret.Total_refund_money, 2);
                ret.Total_cancel_money = Math.Round(ret.Total_cancel_money, 2);
                return ret;
            }
            catch (Exception e)
            {
                // Callers get null for any parse failure and must check for it.
                LogUtil.ErrorLog("解析结算单异常", e);
                return null;
            }
        }
    }
}
