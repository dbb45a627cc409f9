/*
 * Turns a JSON settlement summary into a SettlementItem marked as prepaid by setting is_pre to 1.
 * Optional stime, etime and id fields are read first. Per-channel counts and amounts then come
 * from the alipay and wxpay objects, and combined totals are derived from both channels. Blank
 * input or any error while parsing returns null, with the exception passed to LogUtil.ErrorLog, so
 * callers must check for null.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using MelreRo.FenneVex.Domain.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using MelreRo.FenneVex.Infrastructure.Repository;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Module.MobilePay;

namespace MelreRo.FenneVex.App
{
	public partial class MainFrm: BaseForm, IAppContext, IPluginFormHolder, IMessageFilter
	{
		/// <summary>
		/// addtime and cleartime are used only when stime or etime is missing or empty in the JSON.
		/// </summary>
		private MelreRo.FenneVex.Domain.Model.SettlementItem ParseToPrepaySettlement(string json, int addtime = 0, int cleartime = 0)
		{
			SettlementItem ret = null;
			if (!string.IsNullOrWhiteSpace(json))
			{
				try
				{
					// The item is created inside the try, so a parse error anywhere below discards
					// the partly filled item through the catch.
					ret = new SettlementItem();
					ret.GuidValue = _macAddress;
					var itemObj = JObject.Parse(json);
					if (itemObj["stime"] != null && !string.IsNullOrEmpty(itemObj["stime"].ToString()))
					{
						ret.StartTime = int.Parse(itemObj["stime"].ToString());
					}
					else
					{
						ret.StartTime = addtime;
					}
					if (itemObj["etime"] != null && !string.IsNullOrEmpty(itemObj["etime"].ToString()))
					{
						ret.EndTime = int.Parse(itemObj["etime"].ToString());
					}
					else
					{
						ret.EndTime = cleartime;
					}
					// Without an id field, ServerId keeps its default value.
					if (itemObj["id"] != null && !string.IsNullOrEmpty(itemObj["id"].ToString()))
					{
						ret.ServerId = int.Parse(itemObj["id"].ToString());
					}
					dynamic itemData = itemObj;
					// Re-parsing the text gives a dynamic object whose alipay and wxpay members
					// can be reached by name; a missing channel or subfield throws, and the method
					// returns null.
					JObject timeItemObj = JObject.Parse(itemData.ToString());
					dynamic timeItem = timeItemObj;
					ret.Alipay_paid_num = int.Parse(timeItem.alipay.succ_count.ToString());
					// Each amount is formatted with "f2" before parsing, so it keeps two decimals.
					ret.Alipay_paid_money = float.Parse(timeItem.alipay.succ_money.ToString("f2"));
					ret.Alipay_canceled_num = int.Parse(timeItem.alipay.cancel_count.ToString());
					ret.Alipay_canceled_money = float.Parse(timeItem.alipay.cancel_money.ToString("f2"));
					ret.Alipay_finish_num = int.Parse(timeItem.alipay.finish_count.ToString());
					ret.Alipay_finish_money = float.Parse(timeItem.alipay.finish_money.ToString("f2"));

					ret.Wxpay_paid_num = int.Parse(timeItem.wxpay.succ_count.ToString());
					ret.Wxpay_paid_money = float.Parse(timeItem.wxpay.succ_money.ToString("f2"));
					ret.Wxpay_canceled_num = int.Parse(timeItem.wxpay.cancel_count.ToString());
					ret.Wxpay_canceled_money = float.Parse(timeItem.wxpay.cancel_money.ToString("f2"));
					ret.Wxpay_finish_num = int.Parse(timeItem.wxpay.finish_count.ToString());
					ret.Wxpay_finish_money = float.Parse(timeItem.wxpay.finish_money.ToString("f2"));


					ret.is_pre = 1;
					ret.Total_paid_count = int.Parse(timeItem.wxpay.succ_count.ToString()) + int.Parse(timeItem.alipay.succ_count.ToString());

					// Totals add the unrounded values of both channels and round only the sum. For
					// example, wxpay 3.5 plus alipay 1.25 gives 4.75, which is formatted as "4.75"
					// and stored as a double.
					float total = float.Parse(timeItem.wxpay.succ_money.ToString()) +
													float.Parse(timeItem.alipay.succ_money.ToString());

					ret.Total_paymoney = (double)float.Parse(total.ToString("f2"));

					float total1 = float.Parse(timeItem.wxpay.finish_money.ToString()) +
													float.Parse(timeItem.alipay.finish_money.ToString());

					ret.Total_pri_paymoney = (double)float.Parse(total1.ToString("f2"));

					float total2 = float.Parse(timeItem.wxpay.cancel_money.ToString()) +
													float.Parse(timeItem.alipay.cancel_money.ToString());

					ret.Total_cancel_money = (double)float.Parse(total2.ToString("f2"));
				}
				catch(Exception e)
				{
					// Any exception, including a malformed number, discards the whole item instead
					// of returning partial data.
					ret = null;
					LogUtil.ErrorLog("解析结算单异常", e);
				}
				
			}
			return ret;
		}
	}
}
