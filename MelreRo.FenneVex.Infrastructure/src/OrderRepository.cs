/*
 * Sends payment, refund, order-query and summary requests to a remote payment service, and keeps a
 * local SQLite copy of order records (OrderItem), discount goods (DiscountGoods) and settlement
 * records (Settlement). The older methods start from ICommonResultRepository.GetParameters, send
 * through its Request and return a ResponseModel. The newer ones fill their own dictionary, add a
 * fresh nonce, sign the fields with GetParameterSignString, post through HttpWebRequestHelper and
 * return the raw response text. The local half opens a connection from the inherited Conn() on
 * each call, builds SQL for Dapper, and on exceptions logs and returns 0 or null.
 * UpdateOrderWaterItem reads GetSettlementTime to decide which counter columns it may overwrite,
 * and the batch writers wrap their loops in a single transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Threading;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using Dapper;
using Microsoft.Win32;

namespace MelreRo.FenneVex.Infrastructure.Repository
{
    /// <summary>
    /// Serves three repository interfaces from one class. Its only instance state is the injected
    /// result repository, so no call depends on an earlier one having run.
    /// </summary>
    public class OrderRepository : SqliteCommon, IOrderRepository, IOrderWaterRepository, IRepository
    {
        /// <summary>
        /// Supplies the base parameter set (GetParameters), the paging fields (GetPageDic,
        /// GetPageDicNew) and the Request call used by every ResponseModel-returning method here.
        /// </summary>
        private ICommonResultRepository _commonResultRepository;

        /// <summary>
        /// Only the result repository is stored here; database connections are opened per call
        /// through the inherited Conn(), not held by the instance.
        /// </summary>
        public OrderRepository(ICommonResultRepository commonResultRepository)
        {
            this._commonResultRepository = commonResultRepository;
        }

        #region 基础支付相关

        /// <summary>
        /// Maps a pay type to the code posted as m_paytype. Enum values not handled by the switch
        /// fall through and yield an empty string, which is still posted, as "m_paytype=".
        /// </summary>
        private string GetPayType(PayTypeEnum payTypeEnum)
        {
            string payType = string.Empty;
            switch (payTypeEnum)
            {
                case PayTypeEnum.AliPay:
                    payType = "alipay";
                    break;
                case PayTypeEnum.WeiXinPay:
                    payType = "wxpay";
                    break;
                case PayTypeEnum.BaiDuPay:
                    payType = "bdpay";
                    break;
                case PayTypeEnum.CashPay:
                    payType = "cash";
                    break;
                case PayTypeEnum.BestPay:
                    payType = "bestpay";
                    break;
                case PayTypeEnum.YunShanPay:
                    payType = "unpay";
                    break;
            }
            return payType;

        }

        public ResponseModel BarCodePay(string key, string secretKey, string money, string dynamicId,
            string guidValue, string strJsonGoodDetail, PayTypeEnum payType = PayTypeEnum.AliPay, int mid = 0)
        {
            // The base parameters come first and the fields below are added on top; Dictionary.Add
            // throws if a key being added is already present.
            Dictionary<string, string> dicPost = this._commonResultRepository.GetParameters(key, secretKey);
            dicPost.Add("money", money);
            dicPost.Add("dynamic_id", dynamicId);
            dicPost.Add("mid", mid.ToString());
            dicPost.Add("m_paytype", GetPayType(payType));
            dicPost.Add("guid", guidValue);
            dicPost.Add("goods_detail", strJsonGoodDetail);
            return this._commonResultRepository.Request(ServerUrlConfig.BarCodePayUrl, dicPost, true);
        }

        /// <summary>
        /// Signed scan-to-pay. The dictionary starts empty, so only the fields added in this method
        /// are signed and sent.
        /// </summary>
        public string NewBarCodePay(string key, string secretKey, string service, string apikey, string money, string dynamicId = null, string nonce_str = "", string sign = "", PayTypeEnum payType = PayTypeEnum.BestPay, string strJsonGoodDetail = "", int mid = 0, string guidStr = "", string store_dis = "0")
        {
            Dictionary<string, string> dicPost = new Dictionary<string, string>();
            dicPost.Add("money", money);
            // A null dynamicId is kept as a null value; when signing, it concatenates as
            // "dynamic_id=" with nothing after the equals sign.
            dicPost.Add("dynamic_id", dynamicId);
            dicPost.Add("mid", mid.ToString());
            dicPost.Add("service", service);
            dicPost.Add("apikey", apikey);
            // nonce_str is always a fresh GUID with its hyphens removed, 32 hex characters, so
            // every request carries a different value and therefore a different signature.
            dicPost.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dicPost.Add("guid", guidStr);
            dicPost.Add("store_dis", store_dis);
            dicPost.Add("source", "2");
            // The goods detail is a '|'-separated string read by position as id, name, quantity,
            // price and tag. It needs at least five parts; with fewer, the index access throws and
            // nothing is posted. Example: "G1|Tea|2|3.50|t1" posts goods_id=G1, goods_name=Tea,
            // quantity=2, price=3.50 and goods_tag=t1.
            if (!string.IsNullOrEmpty(strJsonGoodDetail))
            {
                string[] strarr = strJsonGoodDetail.Split('|');
                string goods_id = strarr[0].ToString().Trim();
                string goods_name = strarr[1].ToString().Trim();
                string quantity = strarr[2].ToString().Trim();
                string price = strarr[3].ToString().Trim();
                string goods_tag = strarr[4].ToString().Trim();
                dicPost.Add("goods_id", goods_id);
                dicPost.Add("goods_name", goods_name);
                dicPost.Add("quantity", quantity);
                dicPost.Add("price", price);
                // When the tag has a comma after its first character, only its last non-empty
                // comma-separated piece is kept: "a,b,c," becomes "c". A tag that starts with a
                // comma has IndexOf 0, so it is sent whole.
                if (goods_tag.IndexOf(',') > 0)
                {
                    string[] goodstage = goods_tag.Split(',');
                    foreach (string s in goodstage)
                    {
                        if (!string.IsNullOrEmpty(s))
                        {
                            goods_tag = s;
                        }
                    }
                }
                dicPost.Add("goods_tag", goods_tag);
            }
            // The signature covers every field added above and is appended last. A field added
            // after this line would still be posted but would not be covered by sign.
            dicPost.Add("sign", GetParameterSignString(dicPost, secretKey));

            // The server's raw response text is returned without any parsing.
            string result = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.NewBarCodePayUrl, dicPost);
            return result;
        }

        /// <summary>
        /// Signed pre-pay variant of the scan payment. It has no goods detail, posts a free-text
        /// remarks value, and takes guid from this machine's MAC address rather than from the
        /// caller. It is posted to BarPrePayCodePayUrl.
        /// </summary>
        public string PerPayBarCodePay(string key, string secretKey, string service, string apikey,
           string money, string dynamicId = null, string nonce_str = "", string sign = "", int mid = 0, string remarks = "")
        {
            Dictionary<string, string> dicPost = new Dictionary<string, string>();
            dicPost.Add("money", money);
            dicPost.Add("dynamic_id", dynamicId);
            dicPost.Add("mid", mid.ToString());
            dicPost.Add("service", service);
            dicPost.Add("apikey", apikey);
            dicPost.Add("remarks", remarks);
            // The guid here is read from ComputerUtil.GetMacAddress at call time, so every request
            // from the same machine carries the same guid.
            dicPost.Add("guid", ComputerUtil.Instance.GetMacAddress());
            dicPost.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dicPost.Add("source", "2");
            dicPost.Add("sign", GetParameterSignString(dicPost, secretKey));

            string result = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.BarPrePayCodePayUrl, dicPost);
            return result;
        }

		public ResponseModel QrCodePay(string key, string secretKey, string money,
			string guidValue, string strJsonGoodDetail, PayTypeEnum payType = PayTypeEnum.AliPay, int mid = 0)
        {
            // Legacy QR-code payment. It sends the same parameters as BarCodePay except
            // dynamic_id, and goes to QrCodePayUrl.
            Dictionary<string, string> dicPost = this._commonResultRepository.GetParameters(key, secretKey);
            dicPost.Add("money", money);
            dicPost.Add("mid", mid.ToString());
            dicPost.Add("m_paytype", GetPayType(payType));
            dicPost.Add("guid",guidValue);
			dicPost.Add("goods_detail", strJsonGoodDetail);
			return this._commonResultRepository.Request(ServerUrlConfig.QrCodePayUrl, dicPost, true);
		}

        /// <summary>
        /// Signed QR-code payment. It builds the same fields as NewBarCodePay, including the same
        /// goods-detail parsing and tag reduction, minus dynamic_id, and posts them to
        /// NewQrCodePayUrl.
        /// </summary>
        public string NewQrCodePay(string key, string secretKey, string service, string apikey, string money, string nonce_str = "", string sign = "", PayTypeEnum payType = PayTypeEnum.BestPay, string strJsonGoodDetail = "", int mid = 0, string guidStr = "", string store_dis = "0")
        {
            Dictionary<string, string> dicPost = new Dictionary<string, string>();
            dicPost.Add("money", money);
            dicPost.Add("mid", mid.ToString());
            dicPost.Add("service", service);
            dicPost.Add("apikey", apikey);
            dicPost.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dicPost.Add("guid", guidStr);
            dicPost.Add("store_dis", store_dis);
            dicPost.Add("source", "2");
            if (!string.IsNullOrEmpty(strJsonGoodDetail))
            {
                // Same five-part '|' layout as in NewBarCodePay; a string with fewer parts throws
                // an IndexOutOfRangeException here.
                string[] strarr = strJsonGoodDetail.Split('|');
                string goods_id = strarr[0].ToString().Trim();
                string goods_name = strarr[1].ToString().Trim();
                string quantity = strarr[2].ToString().Trim();
                string price = strarr[3].ToString().Trim();
                string goods_tag = strarr[4].ToString().Trim();
                dicPost.Add("goods_id", goods_id);
                dicPost.Add("goods_name", goods_name);
                dicPost.Add("quantity", quantity);
                dicPost.Add("price", price);
                // Same tag reduction as NewBarCodePay: "x,y" becomes "y", while a tag without a
                // comma, or with a comma only at index 0, is sent unchanged.
                if (goods_tag.IndexOf(',') > 0)
                {
                    string[] goodstage = goods_tag.Split(',');
                    foreach (string s in goodstage)
                    {
                        if (!string.IsNullOrEmpty(s))
                        {
                            goods_tag = s;
                        }
                    }
                }
                dicPost.Add("goods_tag", goods_tag);
            }
            dicPost.Add("sign", GetParameterSignString(dicPost, secretKey));

            string result = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.NewQrCodePayUrl, dicPost);
            return result;
        }

        public string PrePayQrCodePay(string key, string secretKey, string service, string apikey,
            string money, int mid = 0, string remarks = "")
        {
            // Pre-pay QR variant. remarks is always posted, as an empty value when not supplied,
            // and the guid is the local MAC address.
            Dictionary<string, string> dicPost = new Dictionary<string, string>();
            dicPost.Add("service", service);
            dicPost.Add("apikey", apikey);
            dicPost.Add("money", money);
            dicPost.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dicPost.Add("mid", mid.ToString());
            dicPost.Add("remarks", remarks);
			dicPost.Add("guid", ComputerUtil.Instance.GetMacAddress());
			dicPost.Add("source", "2");
            dicPost.Add("sign", GetParameterSignString(dicPost, secretKey));

            string result = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.QrPrePayCodePayUrl, dicPost);
            return result;
        }

		public ResponseModel CashPay(string key, string secretKey, string money,string remarks,
			string guid,int mid = 0)
		{
			// Legacy cash record. m_paytype is set directly to "cash" without going through
			// GetPayType, and the request goes to CashRepayUrl.
			Dictionary<string, string> dicPost = this._commonResultRepository.GetParameters(key, secretKey);
			dicPost.Add("mid", mid.ToString());
			dicPost.Add("money", money);
			dicPost.Add("m_paytype", "cash");
			dicPost.Add("remarks", remarks);
			dicPost.Add("guid", guid);
			return this._commonResultRepository.Request(ServerUrlConfig.CashRepayUrl, dicPost, true);
		}
        
		public string NewCashPay(string service, string apikey, string money,
            string remarks,string guid, string secret, int mid = 0, string nonce_str = "", string sign = "", string auth_token = "")
		{
			// Signed cash payment, posted to GetNewCashPayUrl. The signature is made with the
			// secret argument.
			Dictionary<string, string> dicPost = new Dictionary<string, string>();
            dicPost.Add("service", service);
            dicPost.Add("mid", mid.ToString());
            dicPost.Add("apikey", apikey);
            dicPost.Add("money", money);
            dicPost.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            // auth_token is the lowercase hex MD5 of the API key, so it stays the same for a given
            // key across calls.
            dicPost.Add("auth_token", EncryptUtil.Md5(apikey).ToLower());
            dicPost.Add("guid", guid);
            dicPost.Add("sign", GetParameterSignString(dicPost, secret));
            return HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetNewCashPayUrl,dicPost);
		}

        public ResponseModel QrCodeRepay(string key, string secretKey, string orderId, PayTypeEnum payType = PayTypeEnum.AliPay, int mid=0)
		{
			// Posts an existing order id with the operator mid and the pay-type code to
			// QrCodeRepayUrl.
			Dictionary<string, string> dicPost = this._commonResultRepository.GetParameters(key, secretKey);
			dicPost.Add("orderid", orderId);
			dicPost.Add("mid", mid.ToString());
            dicPost.Add("m_paytype", GetPayType(payType));
            return this._commonResultRepository.Request(ServerUrlConfig.QrCodeRepayUrl, dicPost, true); 
		}

        public ResponseModel Refund(string key, string secretKey, string orderId, string money, string reason,
           string shopAccount, string shopPassword, string guidValue, PayTypeEnum payType = PayTypeEnum.AliPay, int mid = 0)
        {
            // Legacy refund that carries merchant credentials: the shop account and password are
            // sent as username and password, along with the order id, refund amount and reason.
            // This overload also sends m_paytype.
            Dictionary<string, string> dicPost = this._commonResultRepository.GetParameters(key, secretKey);
            dicPost.Add("orderid", orderId);
            dicPost.Add("mid", mid.ToString());
            dicPost.Add("username", shopAccount);
            dicPost.Add("password", shopPassword);
            dicPost.Add("m_paytype", GetPayType(payType));
            dicPost.Add("guid", guidValue);
            dicPost.Add("reason", reason);
            dicPost.Add("refundmoney", money);
            return this._commonResultRepository.Request(ServerUrlConfig.RefundUrl, dicPost, true);

        }

		public ResponseModel Refund(string key, string secretKey,string orderId, string shopAccount, string shopPassword, int mid,
			string reason,string refundMoney,string guidValue)
		{
			// Second legacy refund overload. It sends the same fields as the one above except
			// m_paytype, and here mid is required rather than defaulting to 0.
			Dictionary<string, string> dicPost = this._commonResultRepository.GetParameters(key, secretKey);
			dicPost.Add("orderid", orderId);
			dicPost.Add("username", shopAccount);
			dicPost.Add("password",shopPassword);
			dicPost.Add("mid",mid.ToString());
			dicPost.Add("reason", reason);
			dicPost.Add("refundmoney",refundMoney);
			dicPost.Add("guid", guidValue);
			return this._commonResultRepository.Request(ServerUrlConfig.RefundUrl, dicPost, true);
		}
        /// <summary>
        /// 交易退款
        /// </summary>
        /// <param name="service">pay.comm.refund_order;pay.bdpay.refund_order;pay.best.refund_order</param>
        public string NewRefund(string key, string secretKey, string orderId, string auto_mid, int mid, string reason,
			string refundMoney, string service="",  string mch_orderid = "", string order_time = "",string mac = "")
        {

			// Signed refund. This dictionary starts empty, and the key argument is sent as apikey.
			Dictionary<string, string> dicPost = new Dictionary<string, string>();
            // Any service other than the two named refund services is replaced by
            // pay.comm.refund_order. Example: service "" posts pay.comm.refund_order, while
            // "pay.best.refund_order" is kept as given.
            if (service != "pay.bdpay.refund_order" && service != "pay.best.refund_order")
            {
                service = "pay.comm.refund_order";
            }
            dicPost.Add("service", service);
            dicPost.Add("apikey", key);
            dicPost.Add("orderid", orderId);
            dicPost.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dicPost.Add("mid", mid.ToString());
            dicPost.Add("reason", reason);
            dicPost.Add("refundmoney", refundMoney);
            dicPost.Add("mch_orderid", mch_orderid);
            dicPost.Add("order_time", order_time);
	        // Colons are removed from the MAC address before it is sent as guid, so "AA:BB:CC"
	        // becomes "AABBCC". mac must not be null, because Replace is called on it.
	        dicPost.Add("guid", mac.Replace(":",string.Empty));
            // The auto_mid argument is posted under the key auth_mid.
            dicPost.Add("auth_mid", auto_mid);
            dicPost.Add("sign", GetParameterSignString(dicPost, secretKey));

            string result = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetNewRefundUrl, dicPost);
            return result;

        }

        /// <summary>
        /// 现金退款
        /// </summary>
        public string NewCashRefund(string key, string secretKey, string orderId, string auto_mid, int mid, string reason,
            string refundMoney, string service = "", string mch_orderid = "", string order_time = "",string mac ="")
        {

            // Signed cash refund. Unlike NewRefund, the service value is passed through unchanged,
            // and an auth_token is added, the lowercase MD5 of the key.
            Dictionary<string, string> dicPost = new Dictionary<string, string>();
            dicPost.Add("service", service);
            dicPost.Add("apikey", key);
            dicPost.Add("orderid", orderId);
            dicPost.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dicPost.Add("auth_token", EncryptUtil.Md5(key).ToLower());
            dicPost.Add("reason", reason);
            dicPost.Add("refundmoney", refundMoney);
            dicPost.Add("mch_orderid", mch_orderid);
            dicPost.Add("order_time", order_time);
			// The guid gets the same colon stripping as in NewRefund, so a null mac throws here as
			// well.
			dicPost.Add("guid", mac.Replace(":",string.Empty));
			dicPost.Add("mid", mid.ToString());
            dicPost.Add("auth_mid", auto_mid);
            dicPost.Add("sign", GetParameterSignString(dicPost, secretKey));

            string result = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetNewCashRefundUrl, dicPost);
            return result;

        }

		public ResponseModel CashRefund(string key, string secretKey,string orderId, string shopAccount, string shopPassword, int mid,
	        string reason,string refundMoney,string guidValue)
		{
			// Legacy cash refund with credentials. It has the same field set as the second Refund
			// overload but is sent to CashRefundUrl.
			Dictionary<string, string> dicPost = this._commonResultRepository.GetParameters(key, secretKey);
			dicPost.Add("orderid", orderId);
			dicPost.Add("username", shopAccount);
			dicPost.Add("password",shopPassword);
			dicPost.Add("mid",mid.ToString());
			dicPost.Add("reason", reason);
			dicPost.Add("refundmoney",refundMoney);
			dicPost.Add("guid", guidValue);
			return this._commonResultRepository.Request(ServerUrlConfig.CashRefundUrl, dicPost, true);
        }

		public ResponseModel RefundNoAuthority(string key, string secretKey, string orderId, string monoey, string reason, int mid = 0)
        {
            // Refund without merchant credentials: only the order id, mid and refund amount are
            // added to the base parameters.
            Dictionary<string, string> dicPost = this._commonResultRepository.GetParameters(key, secretKey);
            dicPost.Add("orderid", orderId);
            dicPost.Add("mid", mid.ToString());
            dicPost.Add("refundmoney", monoey);
            return this._commonResultRepository.Request(ServerUrlConfig.RefundNoAuthorityUrl, dicPost, true);
        }

		public ResponseModel GetOrderRefundLog(string key, string secretKey, string orderId)
		{
			// Fetches one order's refund log by id, using only the base parameters plus orderid.
			Dictionary<string,string> dicPost = this._commonResultRepository.GetParameters(key, secretKey);
			dicPost.Add("orderid", orderId);
			return this._commonResultRepository.Request(ServerUrlConfig.GetRefundLogUrl, dicPost, true);
		}


        public ResponseModel GetOrderStatus(string key, string secretKey, string orderId, PayTypeEnum payType = PayTypeEnum.AliPay)
        {
            // Status lookup for one order; the pay-type code travels with it so the server can
            // tell which channel to query.
            Dictionary<string, string> dicPost = this._commonResultRepository.GetParameters(key, secretKey);
            dicPost.Add("orderid", orderId);
            dicPost.Add("m_paytype", GetPayType(payType));
            return this._commonResultRepository.Request(ServerUrlConfig.GetOrderStatusUrl, dicPost, true);
        }

        public ResponseModel GetAllOrderList(string key, string secretKey,Page page, 
			string startTime="",string endTime="",string payStatus="",PayTypeEnum payType = PayTypeEnum.AliPay)
		{
		    // GetPageDic merges in the paging fields and returns the dictionary to keep using, so
		    // the reassignment here matters.
		    Dictionary<string, string> dicPost = this._commonResultRepository.GetParameters(key, secretKey);
		    dicPost = this._commonResultRepository.GetPageDic(page,dicPost);
			// The time and status filters are always posted, as empty strings when not given.
			dicPost.Add("starttime", startTime);
			dicPost.Add("endtime",endTime);
			dicPost.Add("paystatus",payStatus);
			return this._commonResultRepository.Request(ServerUrlConfig.GetAllOrderListUrl, dicPost, true);
		}

		public ResponseModel GetOrderList(string key, string secretKey, Page page,
            string startTime = "", string endTime = "", string payStatus = "", PayTypeEnum payType = PayTypeEnum.AliPay)
		{
			// Same request and URL as GetAllOrderList, with m_paytype added from the payType
			// argument.
			Dictionary<string, string> dicPost = this._commonResultRepository.GetParameters(key, secretKey);
			dicPost = this._commonResultRepository.GetPageDic(page, dicPost);
			dicPost.Add("starttime", startTime);
			dicPost.Add("endtime", endTime);
			dicPost.Add("paystatus", payStatus);
            dicPost.Add("m_paytype", GetPayType(payType));
            return this._commonResultRepository.Request(ServerUrlConfig.GetAllOrderListUrl, dicPost, true);
		}

        public string GetNewOrderList(string key, string secretKey, string service, string apikey, string orderId, string guid, string order_time_s, string order_time_e, Page page, string paystatus = null)
        {
			// This signed request starts from GetParameters plus GetPageDicNew, so the base and
			// paging fields are signed together with the fields added below.
			Dictionary<string, string> dicPost = this._commonResultRepository.GetParameters(key, secretKey);
            dicPost = this._commonResultRepository.GetPageDicNew(page, dicPost);
            dicPost.Add("service", service);
            dicPost.Add("apikey", apikey);
            dicPost.Add("orderid", orderId);
            dicPost.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dicPost.Add("guid", guid);
            dicPost.Add("order_time_s", order_time_s);
            dicPost.Add("order_time_e", order_time_e);
            // paystatus is added only when it is non-empty; otherwise the key is absent from both
            // the request and the signature.
            if (!string.IsNullOrEmpty(paystatus))
            {
                dicPost.Add("paystatus", paystatus);
            }
            dicPost.Add("sign", GetParameterSignString(dicPost, secretKey));

            string result = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetNewOrderDetailUrl, dicPost);
            return result;
        }

        /// <summary>
        /// Pre-pay order list, posted to GetPrePayOrderDetailUrl.
        /// </summary>
        public string GetNewPreOrderList(string key, string secretKey, string service, string apikey, string orderId, string order_time_s, string order_time_e, Page page, string pre_time_s, string pre_time_e, string paystatus, string m_paytype, string is_pre)
        {
            Dictionary<string, string> dicPost = this._commonResultRepository.GetParameters(key, secretKey);
            dicPost = this._commonResultRepository.GetPageDicNew(page, dicPost);
            dicPost.Add("service", service);
            dicPost.Add("apikey", apikey);
            dicPost.Add("orderid", orderId);
            dicPost.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            // Each time-range, status, pay-type and is_pre filter is added only when it has a
            // value, so a blank argument leaves that filter out instead of sending it empty.
            // Example: passing only m_paytype "wxpay" sends that field and no time bounds.
            if (!string.IsNullOrEmpty(order_time_s))
            {
                dicPost.Add("order_time_s", order_time_s);
            }
            if (!string.IsNullOrEmpty(order_time_e))
            {
                dicPost.Add("order_time_e", order_time_e);
            }
            if (!string.IsNullOrEmpty(pre_time_s))
            {
                dicPost.Add("pre_time_s", pre_time_s);
            }
            if (!string.IsNullOrEmpty(pre_time_e))
            {
                dicPost.Add("pre_time_e", pre_time_e);
            }
            if (!string.IsNullOrEmpty(paystatus))
            {
                dicPost.Add("paystatus", paystatus);
            }
            if (!string.IsNullOrEmpty(m_paytype))
            {
                dicPost.Add("m_paytype", m_paytype);
            }
            if (!string.IsNullOrEmpty(is_pre))
            {
                dicPost.Add("is_pre", is_pre);
            }
            dicPost.Add("sign", GetParameterSignString(dicPost, secretKey));

            string result = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetPrePayOrderDetailUrl, dicPost);
            return result;   
        }

		public string GetNewOrderListOnce(string key, string secretKey, string service, string apikey, string orderId, string guid, string order_time_s, string order_time_e, Page page,PayTypeEnum payType,string paystatus = null)
		{
			// This one starts from an empty dictionary instead of GetParameters, so only the
			// paging fields and the fields below are signed. It posts to the cash order detail
			// URL.
			Dictionary<string, string> dicPost = new Dictionary<string, string>();
			dicPost = this._commonResultRepository.GetPageDicNew(page, dicPost);
			dicPost.Add("service", service);
			dicPost.Add("apikey", apikey);
			dicPost.Add("orderid", orderId);
			dicPost.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
			dicPost.Add("order_time_s", order_time_s);
			dicPost.Add("order_time_e", order_time_e);
			if (!string.IsNullOrEmpty(paystatus))
			{
				dicPost.Add("paystatus", paystatus);
			}
			dicPost.Add("sign", GetParameterSignString(dicPost, secretKey));

			string result = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetNewCashOrderDetailUrl, dicPost);
			return result;
		}

        public ResponseModel GetOrderDetail(string key, string secretKey, string orderId,PayTypeEnum payType = PayTypeEnum.AliPay)
        {
            // Legacy detail lookup for one order, with the pay-type code included.
            Dictionary<string, string> dicPost = this._commonResultRepository.GetParameters(key, secretKey);
            dicPost.Add("orderid", orderId);
            dicPost.Add("m_paytype", GetPayType(payType));
            return this._commonResultRepository.Request(ServerUrlConfig.GetOrderDetailUrl, dicPost, true);
        }

        public ResponseModel GetOrderDetailByOrderId(string key, string secretKey, string orderId)
        {
            // Same lookup as GetOrderDetail without m_paytype.
            Dictionary<string, string> dicPost = this._commonResultRepository.GetParameters(key, secretKey);
            dicPost.Add("orderid", orderId);
            return this._commonResultRepository.Request(ServerUrlConfig.GetOrderDetailUrl, dicPost, true);
        }

        public string NewGetOrderDetailByOrderId(string key, string secretKey,string service,string apikey, string orderId,string guid,PayTypeEnum payType)
        {
            // Signed single-order lookup. payType is not posted itself; it only decides the URL
            // used below.
            Dictionary<string, string> dicPost = new Dictionary<string, string>();
            dicPost.Add("service", service);
            dicPost.Add("apikey", apikey);
            dicPost.Add("orderid", orderId);
            dicPost.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dicPost.Add("guid", guid);
            dicPost.Add("sign", GetParameterSignString(dicPost, secretKey));

			// Cash orders (PayTypeEnum.CashPay) are looked up at the cash-order URL; every other pay
			// type uses the general order-detail URL.
			string result = HttpWebRequestHelper.Instance.PostURL(payType == PayTypeEnum.CashPay?
                ServerUrlConfig.GetNewCashOrderDetailUrl:ServerUrlConfig.GetNewOrderDetailUrl, dicPost);
            return result;
        }

        public string GetPreOrderDetailByOrderId(string key, string secretKey, string service, string apikey, string orderId, string remarks)
        {
            Dictionary<string, string> dicPost = new Dictionary<string, string>();
            dicPost.Add("service", service);
            dicPost.Add("apikey", apikey);
            // Looks up a pre-pay order by remarks or by order id, never both: a non-empty remarks
            // takes precedence and orderId is then left out.
            if (!string.IsNullOrEmpty(remarks))
            {
                dicPost.Add("remarks", remarks);
            }
            else
            {
                dicPost.Add("orderid", orderId);
            }
            dicPost.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dicPost.Add("sign", GetParameterSignString(dicPost, secretKey));

            string result = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetPrePayOrderDetailUrl, dicPost);
            return result;      
        }

        public string GetPrePayFinish(string key, string secretKey, string service, string apikey, string orderId, string money, string mid, string info)
        {
            // Signed pre-pay completion with an amount, posted to the pre-pay finish URL. mid is
            // sent as auth_mid and info is passed through.
            Dictionary<string, string> dicPost = new Dictionary<string, string>();
            dicPost.Add("service", service);
            dicPost.Add("apikey", apikey);
            dicPost.Add("orderid", orderId);
            dicPost.Add("money", money);
            dicPost.Add("auth_mid", mid);
            dicPost.Add("info", info);
            // guid comes from the ComputerUtil.Instance.MacAddress property here, whereas the
            // pre-pay payment methods call GetMacAddress().
            dicPost.Add("guid", ComputerUtil.Instance.MacAddress);
            dicPost.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dicPost.Add("sign", GetParameterSignString(dicPost, secretKey));

            string result = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetPrePayFinish_OrderUrl, dicPost);
            return result;      
        }

        public string GetPrePayCancel(string key, string secretKey, string service, string apikey, string orderId, string mid, string info)
        {
            // Same shape as GetPrePayFinish without money, posted to the pre-pay cancel URL.
            Dictionary<string, string> dicPost = new Dictionary<string, string>();
            dicPost.Add("service", service);
            dicPost.Add("apikey", apikey);
            dicPost.Add("orderid", orderId);
            dicPost.Add("auth_mid", mid);
            dicPost.Add("info", info);
            dicPost.Add("guid", ComputerUtil.Instance.MacAddress);
            dicPost.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dicPost.Add("sign", GetParameterSignString(dicPost, secretKey));

            string result = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetPrePayCancel_OrderUrl, dicPost);
            return result;      
        }

        public ResponseModel CancelOrder(string key, string secretKey, string orderId,
            string guidValue,PayTypeEnum payType = PayTypeEnum.AliPay, int mid = 0)
        {
            // Legacy cancel. The order id, mid, pay-type code and guid are added to the base
            // parameters.
            Dictionary<string, string> dicPost = this._commonResultRepository.GetParameters(key, secretKey);
			dicPost.Add("orderid", orderId);
			dicPost.Add("mid", mid.ToString());
            dicPost.Add("m_paytype", GetPayType(payType));
            dicPost.Add("guid", guidValue);
            return this._commonResultRepository.Request(ServerUrlConfig.CancelOrderUrl, dicPost, true);
        }

		public ResponseModel GetOrderListByOrderIds(string key, string secretKey, string orderIds)
		{
			// orderIds is posted as a single orderid value.
			Dictionary<string, string> dicPost = this._commonResultRepository.GetParameters(key, secretKey);
			dicPost.Add("orderid", orderIds);
			return this._commonResultRepository.Request(ServerUrlConfig.GetOrderListByOrderidUrl, dicPost, true);
		}

	    public ResponseModel GetSkuList(string key, string secretKey)
	    {
			// Sends the base parameters alone.
			Dictionary<string, string> dicPost = this._commonResultRepository.GetParameters(key, secretKey);
			return this._commonResultRepository.Request(ServerUrlConfig.GetSkuListUrl, dicPost, true);
		}

	    public ResponseModel GetBankCollect(string key, string secretKey)
	    {
           
	        // Uses the Request overload that takes only the URL; no parameter dictionary is built.
	        return this._commonResultRepository.Request(ServerUrlConfig.GetBankCollectUrl);
	    }


        /// <summary>
        /// 按收银员查看订单汇总
        /// </summary>
        public string GetMerSummery(string key, string secretKey, string service, string apikey,
        string nonce_str, string sign, string guid, int mid,int query)
        {
            // Signed summary per operator mid, posted to GetNewMer_Summary.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("service", service);
            dic.Add("apikey", apikey);
            dic.Add("mid", mid.ToString());
            // only_query is sent only when query is positive; 0 or a negative value leaves the key
            // out of both the request and the signature.
            if (query > 0)
            {
                dic.Add("only_query", query.ToString());
            }
            dic.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dic.Add("guid", guid);
            dic.Add("sign", GetParameterSignString(dic, secretKey));
            return HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetNewMer_Summary, dic);
        }

        /// <summary>
        /// 按收银员查看订单汇总（预下单）
        /// </summary>
        public string GetPrepayMerSummery(string key, string secretKey, string service, string apikey,
        string nonce_str, string sign, string guid, int mid, int query)
        {
            // Same request shape as GetMerSummery, including the only_query rule, but posted to
            // the pre-pay summary URL.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("service", service);
            dic.Add("apikey", apikey);
            dic.Add("mid", mid.ToString());
            if (query > 0)
            {
                dic.Add("only_query", query.ToString());
            }
            dic.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dic.Add("guid", guid);
            dic.Add("sign", GetParameterSignString(dic, secretKey));
            return HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetNewPrepayMer_Summary, dic);
        }

        /// <summary>
        /// 按时间段查看订单汇总列表
        /// </summary>
        public string GetNewMer_SummaryList(string key, string secretKey, string service, string apikey,
        string nonce_str, string sign, string guid, string summarytime_s, string summarytime_e)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // The service value is always summary.list here; the service argument does not reach
            // the request.
            dic.Add("service", "summary.list");
            dic.Add("apikey", apikey);
            dic.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dic.Add("guid", guid);
            // The summary time bounds are posted under the keys time_s and time_e.
            dic.Add("time_s", summarytime_s);
            dic.Add("time_e", summarytime_e);
            dic.Add("sign", GetParameterSignString(dic, secretKey));
            return HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetNewMer_SummaryList, dic);
        }
        /// <summary>
        /// 获取商户订单汇总
        /// </summary>
        public string GetMerSummrey(string key, string secretKey, string service, string apikey,
        string nonce_str, string sign, string guid, int mid, int query)
        {
            // Forwards every argument unchanged to GetMerSummery, so both names produce the same
            // request.
            return GetMerSummery(key, secretKey, service, apikey, nonce_str, sign, guid, mid, query);
        }

        /// <summary>
        /// 交易退款查询
        /// </summary>
        public object GetNewQuery_Refund(string key, string secretKey, string service, string apikey,string orderID,
            string secret, string nonce_str, string sign,string refund_no = "")
        {
            // Signed refund query. It is signed with the secret argument, not secretKey.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("service", service);
            dic.Add("apikey", apikey);
            dic.Add("orderid", orderID);
            // refund_no is posted only when given; otherwise the query names the order alone.
            if (!string.IsNullOrEmpty(refund_no))
            {
                dic.Add("refund_no", refund_no);
            }
            dic.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dic.Add("sign", GetParameterSignString(dic, secret));
            var result = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetNewQuery_Refund, dic);
            return result;
        }

        /// <summary>
        /// 现金退款查询
        /// </summary>
        public object GetNewCashQuery_Refund(string key, string secretKey, string service, string apikey, string orderID,
            string secret, string nonce_str, string sign)
        {
            // Cash refund query, signed with secret and posted to GetNewCashQuery_Refund.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("service", service);
            dic.Add("apikey", apikey);
            dic.Add("orderid", orderID);
            dic.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dic.Add("sign", GetParameterSignString(dic, secret));
            var result = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetNewCashQuery_Refund, dic);
            return result;
        }
        /// <summary>
        /// 交易撤销
        /// </summary>
        public object NewCancelOrder(string key, string secretKey, string service, string apikey, string orderid,
        string secret, string nonce_str = "", string sign = "")
        {
            // Signed cancel, signed with secret. apikey.ToString() returns the same string and
            // throws when apikey is null.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("service", service);
            dic.Add("apikey", apikey.ToString());
            dic.Add("orderid", orderid);
            dic.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dic.Add("sign", GetParameterSignString(dic, secret));
            var result = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetCancel_OrderUrl, dic);
            return result;
        }
        /// <summary>
        /// 交易查询
        /// </summary>
        public object NewWhileQuery_Order(string key, string secretKey, string service, string orderid, string apikey,
        string secret, string nonce_str = "", string sign = "")
        {
            // Signed order query, posted to GetQuery_OrderUrl. Note that orderid comes before
            // apikey in the argument order.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("service", service);
            dic.Add("apikey", apikey.ToString());
            dic.Add("orderid", orderid);
            dic.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dic.Add("sign", GetParameterSignString(dic, secret));
            var result = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetQuery_OrderUrl, dic);
            return result;
        }


        public object Query_PreOrder(string key, string secretKey, string service, string orderid, string nonce_str = "", string sign = "")
        {
            // Here key is sent as apikey and secretKey does the signing, unlike the neighbouring
            // methods that take a separate apikey and secret.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("service", service);
            dic.Add("apikey", key.ToString());
            dic.Add("orderid", orderid);
            dic.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dic.Add("sign", GetParameterSignString(dic, secretKey));
            var result = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetPrePayQuery_OrderUrl, dic);
            return result;
        }

        public object Query_PreOrderState(string key, string secretKey, string service, string orderid, string nonce_str = "", string sign = "")
        {
            // Same request as Query_PreOrder, posted to the pre-pay state URL instead.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("service", service);
            dic.Add("apikey", key.ToString());
            dic.Add("orderid", orderid);
            dic.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dic.Add("sign", GetParameterSignString(dic, secretKey));
            var result = HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetPrePayQuery_StateUrl, dic);
            return result;
        }
        #endregion

        #region 订单流水相关
        public List<OrderItem> GetOrderWaterList(SOrderItem search, Page page)
        {
            try
            {
                using (SQLiteConnection conn = Conn())
                {
                    // The filter fragment uses @OrderId and @Payment placeholders, which is why
                    // the search object itself is passed to Dapper as the parameter object.
                    string searchStr = SearchStr(search);
                    // Zero-based row offset: page 3 with PageSize 20 gives start 40, so rows 41 to
                    // 60 come back.
                    int start = (page.CurrentPage - 1) * page.PageSize;
                    string queryCountSql = string.Format("select * from OrderItem where 1=1 {0} order by AddTime desc ", searchStr);
                    // The count is found by loading every matching row and counting them in
                    // memory. page.DataCount is set as a side effect for the caller's pager.
                    var listCount = conn.Query<OrderItem>(queryCountSql, search).ToList();
                    page.DataCount = listCount.Count();
                    // Same filter and ordering as the count query, newest AddTime first, limited
                    // to one page starting at the offset.
                    string queryStr = string.Format("select * from OrderItem where 1=1 {0} order by AddTime desc limit '{1}','{2}'", searchStr, start, page.PageSize);
                    var list = conn.Query<OrderItem>(queryStr, search).ToList();

                    return list;
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("获取订单流水列表异常", ex);
            }
            // Reached only after an exception, so callers get null rather than an empty list.
            return null;
        }

        public void CleanOrderList()
        {
            try
            {
                using (SQLiteConnection conn = Conn())
                {
                    StringBuilder sb = new StringBuilder();
                    string tablename = "OrderItem";
                    // Deleting rows does not reset AUTOINCREMENT counters, so the table's
                    // sqlite_sequence entry is set back to 0 and new ids restart at 1.
                    sb.AppendFormat("delete FROM '{0}';", tablename);
                    sb.AppendFormat("update sqlite_sequence SET seq = 0 where name ='{0}'",tablename);
                    // Both statements for one table go in a single Execute, separated by the
                    // semicolon.
                    conn.Execute(sb.ToString());

                    // Settlement is cleared the same way in a second batch. If the first batch
                    // throws, the catch is reached and Settlement is left as it was.
                    sb = new StringBuilder();
                    tablename = "Settlement";
                    sb.AppendFormat("delete FROM '{0}';", tablename);
                    sb.AppendFormat("update sqlite_sequence SET seq = 0 where name ='{0}'", tablename);
                    conn.Execute(sb.ToString());

                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("清空订单流水和结算数据异常", ex);
            }
        }


        private string SearchStr(SOrderItem search = null, bool isSeachStatus = true)
        {
            // A null search adds no conditions, so the caller's "where 1=1" then matches every
            // row.
            if (search == null)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();

            // Blank OrderId or Payment values add no condition; non-blank ones are bound from the
            // search object by name.
            if (search.OrderId != null && !string.IsNullOrEmpty(search.OrderId.Trim()))
            {
                sb.Append(" and OrderId=@OrderId");
            }
            if (search.Payment != null && !string.IsNullOrEmpty(search.Payment))
            {
                sb.Append(" and Payment=@Payment");
            }

            // datetype 0 filters on addtime, any other value on pretime. A bound of 0 or less
            // leaves that side open. Example: StartTime 100, EndTime 0 and datetype 1 give " and
            // pretime>=100".
            if (search.datetype == 0)
            {
                if (search.StartTime > 0)
                {
                    sb.AppendFormat(" and addtime>={0}", search.StartTime);
                }
                if (search.EndTime > 0)
                {
                    sb.AppendFormat(" and addtime<={0}", search.EndTime);
                }
            }
            else
            {
                if (search.StartTime > 0)
                {
                    sb.AppendFormat(" and pretime>={0}", search.StartTime);
                }
                if (search.EndTime > 0)
                {
                    sb.AppendFormat(" and pretime<={0}", search.EndTime);
                }
            }

            // Refund and status filters apply only when isSeachStatus is true. GetEffectiveOrder
            // passes false because it adds its own PayStatus condition.
            if (isSeachStatus)
            {
                // With a refund filter set (not null and not -1), Status is compared directly with
                // PayStatus. Without one, Status is read as one of the codes 5 to 8 below, and any
                // other value adds nothing.
                if (search.Refund != null && search.Refund != -1)
                {
                    sb.AppendFormat(" and Is_Refund={0}", search.Refund);
                    if(search.Status!=null && search.Status != -1)
                    {
                        sb.AppendFormat(" and PayStatus={0}", search.Status);
                    }
                }
                else if (search.Status != null && search.Status != -1)
                {
                    // Example: Status 7 with Refund -1 appends " and PayStatus=1 and is_pre=1";
                    // Status 3 appends nothing.
                    switch (search.Status)
                    {
                        case 5:
                            sb.Append(" and PayStatus=0");//未付款
                            break;
                        case 6:
                            sb.Append(" and PayStatus=1 and is_pre=0");//非预下单付款
                            break;
                        case 7:
                            sb.Append(" and PayStatus=1 and is_pre=1");//预下单付款
                            break;
                        case 8:
                            sb.Append(" and PayStatus=1 and is_pre=2");//已完成支付
                            break;
                    }
                }
            }
            // Every query is split by is_pre. An Is_Pre other than -1 keeps rows whose is_pre is
            // '0', '1' or '2'; -1 keeps rows with an empty, '-1' or null is_pre. No single setting
            // returns both groups.
            if (search.Is_Pre != -1)
            {
                sb.Append(" and (is_pre='0' or is_pre='1' or is_pre='2') ");
            }
            else
            {
                sb.Append(" and (is_pre='' or is_pre='-1' or is_pre is null) ");
            }
            return sb.ToString();
        }

        public int AddOrderWaterItem(OrderItem orderItem)
        {
            try
            {
				using (SQLiteConnection conn = Conn())
				{
					// The duplicate check goes through GetOrderItemByOrderId, which opens its own
					// connection. If the OrderId is already stored, the row is left unchanged and
					// the method returns 0.
					OrderItem old = GetOrderItemByOrderId(orderItem.OrderId);

					if (old == null)
					{
						// Returns Execute's affected-row count, which is 1 for this single insert,
						// and logs it.
						int result = conn.Execute("insert into OrderItem(Company,NickName,ShopName,AddTime,Buyer_Account,Buyer_Id,Is_Refund,OrderId,Payment,PayMoney,PayStatus,PayTime,PayType,Reason,RefundMoney,RefundTime,TradeNo,Pri_Paymoney,CouponDiscount,StoreDiscount,Dis_Name,TotalMoney,IsLocal,SuNum,SuMoney,FailNum,FaliMoney,CancelNum,CancelMoney,RefundNum,Remarks,Bank_Type,is_pre,pretime,mchnt_order_no,auth_mid,PreRemarks)  values(@Company,@NickName,@ShopName,@AddTime,@Buyer_Account,@Buyer_Id,@Is_Refund,@OrderId,@Payment,@PayMoney,@PayStatus,@PayTime,@PayType,@Reason,@RefundMoney,@RefundTime,@TradeNo,@Pri_Paymoney,@CouponDiscount,@StoreDiscount,@Dis_Name,@TotalMoney,@IsLocal,@SuNum,@SuMoney,@FailNum,@FaliMoney,@CancelNum,@CancelMoney,@RefundNum,@Remarks,@Bank_Type,@is_pre,@pretime,@mchnt_order_no,@auth_mid,@PreRemarks)", orderItem);
						LogUtil.BehaviorLog(string.Format("AddOrderWaterItem result is {0}", result), null);
						return result;
					}
				}
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("添加订单流水异常", ex);
                // Insert failures and duplicates both give 0, so callers cannot tell them apart
                // from the return value.
                return 0;
            }
            return 0;
        }
        private string addStringLenth(string dat)
        {
            // Left-pads with '0' to 16 characters. Example: "123" becomes "0000000000000123".
            // Strings of 16 or more characters come back unchanged, and a null argument throws.
            StringBuilder sb = new StringBuilder(dat);
            for (int i = dat.Length; i < 16; i++)
            {
                sb.Insert(0, "0");
            }
            return sb.ToString();
        }

        public int AddOrderWaterItemBatch(List<OrderItem> listItem)
        {
            int row = 0;

            try
            {
                using (var conn = Conn())
                {
                    // One transaction spans the whole loop. Any exception rolls it back, and the
                    // method then reports 0 rows even if some inserts had already run.
                    using (var transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            if(listItem!=null && listItem.Count>0)
                            { 
                                listItem.ForEach(orderItem =>
                                {
                                    // Items whose OrderId is already stored are skipped, so
                                    // re-sending a batch inserts only the new orders.
                                    // SingleOrDefault throws if two rows already share that
                                    // OrderId, which aborts the whole batch.
                                    var existingItem = conn.Query<OrderItem>("select * from OrderItem where OrderId=@OrderId", new { OrderId = orderItem.OrderId }).SingleOrDefault();
                                    if (existingItem == null)
                                    {
                                        // row accumulates the affected counts, so a fully new
                                        // batch of n items returns n.
                                        row += conn.Execute("insert into OrderItem(Company,NickName,ShopName,AddTime,Buyer_Account,Buyer_Id,Is_Refund,OrderId,Payment,PayMoney,PayStatus,PayTime,PayType,Reason,RefundMoney,RefundTime,TradeNo,Pri_Paymoney,CouponDiscount,StoreDiscount,Dis_Name,TotalMoney,IsLocal,SuNum,SuMoney,FailNum,FaliMoney,CancelNum,CancelMoney,RefundNum,Remarks,Bank_Type,is_pre,pretime,mchnt_order_no,auth_mid,PreRemarks)  values(@Company,@NickName,@ShopName,@AddTime,@Buyer_Account,@Buyer_Id,@Is_Refund,@OrderId,@Payment,@PayMoney,@PayStatus,@PayTime,@PayType,@Reason,@RefundMoney,@RefundTime,@TradeNo,@Pri_Paymoney,@CouponDiscount,@StoreDiscount,@Dis_Name,@TotalMoney,@IsLocal,@SuNum,@SuMoney,@FailNum,@FaliMoney,@CancelNum,@CancelMoney,@RefundNum,@Remarks,@Bank_Type,@is_pre,@pretime,@mchnt_order_no,@auth_mid,@PreRemarks)", orderItem);
                                    }
                                    // Waits 5 ms after each item whether or not it was inserted,
                                    // so a batch of 200 takes at least one second.
                                    Thread.Sleep(5);
                                });
                            }
                            // A null or empty list still commits, and the method returns 0.
                            transaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            LogUtil.ErrorLog("添加订单流水异常", ex);
                            transaction.Rollback();
                            row = 0;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("添加订单流水异常", ex);
                return 0;
            }

            return row;
        }

        public string GoodsList(string key, string secretKey)
        {
            Dictionary<string, string> dicPost = new Dictionary<string, string>();
            // Requests a single page of up to 200 discount coupons, with service sin.coupon and
            // type 0. Coupons beyond the first 200 are not fetched by this call.
            dicPost.Add("service", "sin.coupon");
            dicPost.Add("apikey", key);
            dicPost.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dicPost.Add("page_no", "1");
            dicPost.Add("page_size", "200");
            dicPost.Add("type", "0");
            // Signed before the sign key is added, so the signature does not cover itself.
            string sign = GetParameterSignString(dicPost, secretKey);

            dicPost.Add("sign", sign);

            return HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetSinCouponUrl, dicPost);
        }

        public string SummaryList(string key, string secretKey,string guid, string time_s, string time_e)
        {
        
            Dictionary<string, string> dicPost = new Dictionary<string, string>();
            // Signed gather summary for a time range and this guid, posted to GetMerGatherUrl. The
            // service is always mer.gather.
            dicPost.Add("service", "mer.gather");
            dicPost.Add("apikey", key);
            dicPost.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dicPost.Add("order_time_s",time_s);
            dicPost.Add("order_time_e", time_e);
            dicPost.Add("guid", guid);
            string sign = GetParameterSignString(dicPost, secretKey);

            dicPost.Add("sign", sign);

            return HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetMerGatherUrl, dicPost);
        }

        public string PerPaySummaryList(string key, string secretKey, string time_s, string time_e)
        {

            Dictionary<string, string> dicPost = new Dictionary<string, string>();
            // Same as SummaryList without guid, posted to the pre-pay gather URL.
            dicPost.Add("service", "mer.gather");
            dicPost.Add("apikey", key);
            dicPost.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", string.Empty));
            dicPost.Add("order_time_s", time_s);
            dicPost.Add("order_time_e", time_e);
            string sign = GetParameterSignString(dicPost, secretKey);

            dicPost.Add("sign", sign);

            return HttpWebRequestHelper.Instance.PostURL(ServerUrlConfig.GetPrePayMerGatherUrl, dicPost);
        }

        private string GetParameterSignString(Dictionary<string, string> disParameter, string secretKey)
        {
            // Builds the request signature. Each entry becomes "key=value", the list is sorted and
            // joined with '&', then "&signkey=" and the secret are appended, and the result is
            // MD5-hashed and lowercased. A null or empty dictionary returns an empty string.
            string str = string.Empty;
            if (disParameter != null && disParameter.Count > 0)
            {
                List<string> lstParameter = new List<string>();
                foreach (string key in disParameter.Keys)
                {
                    // A null value concatenates as empty, so a null dynamic_id is signed as
                    // "dynamic_id=".
                    lstParameter.Add(key + "=" + disParameter[key]);
                }
                // Entries are compared by character code up to the shorter length, and since keys
                // come first this orders them by key. Example: "mid=0" and "money=5" differ at
                // index 1, 'i' (105) against 'o' (111), so mid comes first. Two entries that match
                // over the shorter length compare as equal.
                lstParameter.Sort((x, y) =>
                {
                    if (string.IsNullOrEmpty(x) && !string.IsNullOrEmpty(y))
                    {
                        return 1;
                    }
                    else if (string.IsNullOrEmpty(y) && !string.IsNullOrEmpty(x))
                    {
                        return 0;
                    }
                    else
                    {
                        // retIndex is the shorter of the two lengths, so the loop never reads past
                        // the end of either string.
                        int retIndex = x.Length > y.Length ? y.Length : x.Length;
                        for (int i = 0; i < retIndex; i++)
                        {
                            if (x[i] - y[i] != 0)
                            {
                                // The difference of the two character codes is returned as is:
                                // negative puts x first, positive puts y first.
                                return (x[i] - y[i]);
                            }
                        }
                        return 0;
                    }
                });
                // Example: with the entries mid=0 and money=5, the joined text is "mid=0&money=5",
                // and the hashed input is that text plus "&signkey=" and the secret.
                string strParameter = string.Empty;
                foreach (string s in lstParameter)
                {
                    if (string.IsNullOrEmpty(strParameter))
                    {
                        strParameter = s;
                    }
                    else
                    {
                        strParameter = strParameter + "&" + s;
                    }
                }
                // The server has to build the same sorted string and hash it with the same secret
                // for the sign value to match.
                str = EncryptUtil.Md5(strParameter + "&signkey=" + secretKey).ToLower();
            }
            return str;
        }

        public int AddOrUpdateGoodsItemBatch(List<GoodsItem> listItem)
        {

            try
            {
                using (var conn = Conn())
                {
                    // Replaces the whole DiscountGoods table: all rows are deleted and the list is
                    // inserted inside one transaction, so a failure anywhere leaves the previous
                    // contents in place.
                    using (var transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            // The delete runs even when the list is null or empty, so such a call
                            // commits an empty table and returns 1.
                            conn.Execute("delete from DiscountGoods",null, transaction);
                            if (listItem != null && listItem.Count > 0)
                            {
                                
                                listItem.ForEach(orderItem =>
                                {
                                    // The parameter names match the goods item's properties, which
                                    // Dapper binds by name. Each insert is passed the transaction.
                                    conn.Execute("insert into DiscountGoods(goods_id,goods_name,goods_tag,price,type,addtime,coupon_name,vtime_s,vtime_e)  values(@goods_id,@goods_name,@goods_tag,@price,@type,@addtime,@coupon_name,@vtime_s,@vtime_e)", orderItem, transaction);
                                    // Pauses 5 ms per goods item, the same pacing as the order
                                    // batches.
                                    Thread.Sleep(5);
                                });
                            }
                            transaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            LogUtil.ErrorLog("添加优惠商品异常", ex);
                            transaction.Rollback();
                            // Returning inside the using blocks still disposes the transaction and
                            // the connection.
                            return 0;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("添加优惠商品异常", ex);
                return 0;
            }

            // Returns 1 when the transaction committed; a rolled-back transaction returns 0.
            return 1;
        }

        public int AddOrUpdateOrderWaterItemBatch(List<OrderItem> listItem)
        {
            // Upserts each item by OrderId within one transaction: an existing row is overwritten
            // column by column and a missing one is inserted.
            int row = 0;

            try
            {
                using (var conn = Conn())
                {
                    using (var transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            if (listItem != null && listItem.Count > 0)
                            {
                                listItem.ForEach(orderItem =>
                                {
                                    // The stored row is looked up only to choose between insert
                                    // and update; its contents are not merged with the new item.
                                    var existingItem = conn.Query<OrderItem>("select * from OrderItem where OrderId=@OrderId", new { OrderId = orderItem.OrderId }).SingleOrDefault();
                                    
                                         // Both branches bind every column from orderItem, so an
                                         // update replaces stored values with whatever the item
                                         // holds, including nulls. row adds the affected count,
                                         // normally 1 per item.
                                         row += conn.Execute(existingItem == null ? "insert into OrderItem(Company,NickName,ShopName,AddTime,Buyer_Account,Buyer_Id,Is_Refund,OrderId,Payment,PayMoney,PayStatus,PayTime,PayType,Reason,RefundMoney,RefundTime,TradeNo,Pri_Paymoney,CouponDiscount,StoreDiscount,Dis_Name,TotalMoney,IsLocal,SuNum,SuMoney,FailNum,FaliMoney,CancelNum,CancelMoney,RefundNum,Remarks,Bank_Type,is_pre,pretime,mchnt_order_no,auth_mid,PreRemarks)  values(@Company,@NickName,@ShopName,@AddTime,@Buyer_Account,@Buyer_Id,@Is_Refund,@OrderId,@Payment,@PayMoney,@PayStatus,@PayTime,@PayType,@Reason,@RefundMoney,@RefundTime,@TradeNo,@Pri_Paymoney,@CouponDiscount,@StoreDiscount,@Dis_Name,@TotalMoney,@IsLocal,@SuNum,@SuMoney,@FailNum,@FaliMoney,@CancelNum,@CancelMoney,@RefundNum,@Remarks,@Bank_Type,@is_pre,@pretime,@mchnt_order_no,@auth_mid,@PreRemarks)" : "update OrderItem set Company=@Company,NickName=@NickName,ShopName=@ShopName,AddTime=@AddTime,Buyer_Account=@Buyer_Account,Buyer_Id=@Buyer_Id,Is_Refund=@Is_Refund,OrderId=@OrderId,Payment=@Payment,PayMoney=@PayMoney,PayStatus=@PayStatus,PayTime=@PayTime,PayType=@PayType,Reason=@Reason,RefundMoney=@RefundMoney,RefundTime=@RefundTime,TradeNo=@TradeNo,Pri_Paymoney=@Pri_Paymoney,CouponDiscount=@CouponDiscount,StoreDiscount=@StoreDiscount,Dis_Name=@Dis_Name,TotalMoney=@TotalMoney,IsLocal=@IsLocal,SuNum=@SuNum,SuMoney=@SuMoney,FailNum=@FailNum,FaliMoney=@FaliMoney,CancelNum=@CancelNum,CancelMoney=@CancelMoney,RefundNum=@RefundNum,Remarks=@Remarks,Bank_Type=@Bank_Type,is_pre=@is_pre,pretime=@pretime,mchnt_order_no=@mchnt_order_no,auth_mid=@auth_mid,PreRemarks=@PreRemarks where OrderId=@OrderId", orderItem, transaction);
                                     Thread.Sleep(5);
                                 });
                            }
                            transaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            LogUtil.ErrorLog("添加订单流水异常", ex);
                            transaction.Rollback();
                            // A failure rolls back every item, and 0 is returned however many
                            // writes had succeeded before it.
                            row = 0;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("添加订单流水异常", ex);
                return 0;
            }

            return row;
        }

        /// <summary>
        /// 更新订单流水
        /// </summary>
        public int UpdateOrderWaterItem(OrderItem orderItem)
        {
            // Builds the update text for each call. The status, payment, refund and pre-pay fields
            // in the fixed list are always overwritten; the counters follow the rules below.
            StringBuilder sb = new StringBuilder();

            sb.Append("update OrderItem set ");
            sb.Append("PayTime=@PayTime,Buyer_Account=@Buyer_Account,Is_Refund=@Is_Refund,PayStatus=@PayStatus,TradeNo=@TradeNo,Pri_Paymoney=@Pri_Paymoney,CouponDiscount=@CouponDiscount,StoreDiscount=@StoreDiscount,Dis_Name=@Dis_Name,Reason=@Reason,RefundMoney=@RefundMoney,RefundTime=@RefundTime,Remarks=@Remarks,Bank_Type=@Bank_Type,is_pre=@is_pre,pretime=@pretime,mchnt_order_no=@mchnt_order_no,auth_mid=@auth_mid,PreRemarks=@PreRemarks");
            // RefundNum is written only when it is positive, so a zero in orderItem keeps the
            // stored count.
            if (orderItem.RefundNum > 0)
            {
                sb.Append(",RefundNum=@RefundNum");
            }
            // Orders newer than the latest settlement end get each counter or amount column only
            // when the new value is positive, so zeros do not wipe stored totals. Orders at or
            // before that time have all six columns overwritten as given. Example: with settlement
            // end 1000, AddTime 1200 and CancelNum 0 leave CancelNum unchanged, while AddTime 900
            // sets it to 0.
            if (orderItem.AddTime > GetSettlementTime())
            {
                // GetSettlementTime returns 0 when there is no settlement, so then every order
                // with a positive AddTime takes this branch.
                if (orderItem.CancelNum > 0)
                {
                    sb.Append(",CancelNum=@CancelNum");
                }
                // For a nullable amount, the > 0 test is false on null, so a null amount never
                // adds its column in this branch.
                if (orderItem.CancelMoney > 0 && orderItem.CancelMoney != null)
                {
                    sb.Append(",CancelMoney=@CancelMoney");
                }
                if (orderItem.FaliMoney > 0 && orderItem.FaliMoney != null)
                {
                    sb.Append(",FaliMoney=@FaliMoney");
                }
                if (orderItem.SuNum > 0)
                {
                    sb.Append(",SuNum=@SuNum");
                }
                if (orderItem.SuMoney > 0 && orderItem.SuMoney != null)
                {
                    sb.Append(",SuMoney=@SuMoney");
                }
                if (orderItem.FailNum > 0)
                {
                    sb.Append(",FailNum=@FailNum");
                }
            }
            else
            {
                sb.Append(",CancelNum=@CancelNum");
                sb.Append(",CancelMoney=@CancelMoney");
                sb.Append(",FaliMoney=@FaliMoney");


                sb.Append(",SuNum=@SuNum");
                sb.Append(",SuMoney=@SuMoney");
                sb.Append(",FailNum=@FailNum");
            }

            // OrderId is the only key; it is not itself in the SET list here.
            sb.Append(" where OrderId=@OrderId");

            try
            {
                using (SQLiteConnection conn = Conn())
                {
                    // Returns 0 when no row has this OrderId, the same value as on an exception.
                    int result = conn.Execute(sb.ToString(), orderItem);
                    return result;
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("更新订单流水异常", ex);
                return 0;
            }
        }


        /// <summary>
        /// 批量更新订单流水
        /// </summary>
        public int UpdateOrderWaterItemBatch(List<OrderItem> listItem)
        {
            int row = 0;

            try
            {
                using (var conn = Conn())
                {
                    // Overwrites every column of rows that already exist, inside one transaction.
                    // Items with no stored OrderId are skipped rather than inserted, unlike in
                    // AddOrUpdateOrderWaterItemBatch.
                    using (var transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            if (listItem != null && listItem.Count > 0)
                            {
                                listItem.ForEach(orderItem =>
                                {
                                    OrderItem old = conn.Query<OrderItem>("select * from OrderItem where OrderId=@OrderId", new { OrderId = orderItem.OrderId }).SingleOrDefault();
                                    if (old != null)
                                    {
                                        row += conn.Execute("update OrderItem set Company=@Company,NickName=@NickName,ShopName=@ShopName,AddTime=@AddTime,Buyer_Account=@Buyer_Account,Buyer_Id=@Buyer_Id,Is_Refund=@Is_Refund,OrderId=@OrderId,Payment=@Payment,PayMoney=@PayMoney,PayStatus=@PayStatus,PayTime=@PayTime,PayType=@PayType,Reason=@Reason,RefundMoney=@RefundMoney,RefundTime=@RefundTime,TradeNo=@TradeNo,Pri_Paymoney=@Pri_Paymoney,CouponDiscount=@CouponDiscount,StoreDiscount=@StoreDiscount,Dis_Name=@Dis_Name,TotalMoney=@TotalMoney,IsLocal=@IsLocal,SuNum=@SuNum,SuMoney=@SuMoney,FailNum=@FailNum,FaliMoney=@FaliMoney,CancelNum=@CancelNum,CancelMoney=@CancelMoney,RefundNum=@RefundNum,Remarks=@Remarks,Bank_Type=@Bank_Type,is_pre=@is_pre,pretime=@pretime,mchnt_order_no=@mchnt_order_no,auth_mid=@auth_mid,PreRemarks=@PreRemarks where OrderId=@OrderId", orderItem,transaction);
                                    }
                                    // Sleeps 5 ms after every item, matched or not.
                                    Thread.Sleep(5);
                                });
                            }
                            transaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            LogUtil.ErrorLog(string.Empty, ex);
                            transaction.Rollback();
                            // Any failure rolls back the whole batch and reports 0.
                            row = 0;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("更新订单流水异常", ex);
                return 0;
            }

            return row;
        }
        /// <summary>
        /// 根据OrderId获取流水
        /// </summary>
        public OrderItem GetOrderItemByOrderId(string orderId)
        {
            try
            {
                using (SQLiteConnection conn = Conn())
                {
                    string queryStr = "select * from OrderItem where OrderId=@orderId";
                    // Returns null both when the order is absent and when the lookup fails.
                    // SingleOrDefault throws on duplicate OrderIds, which lands in the catch and
                    // also yields null.
                    var item = conn.Query<OrderItem>(queryStr, new { orderId = orderId }).SingleOrDefault();
                    return item;
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("根据orderId获取记录异常", ex);
                return null;
            }

        }

        public OrderItem GetLastCashOrderItem()
        {
            try
            {
                using(SQLiteConnection conn = Conn())
                {
                    // Takes the row with the latest addtime, with no filter on payment type. It is
                    // null when the table is empty.
                    string queryStr = "select * from OrderItem order by addtime desc limit '1'";
                    var item = conn.Query<OrderItem>(queryStr).SingleOrDefault();

                    return item;
                }

            }
            catch(Exception ex)
            {
                LogUtil.ErrorLog("获取最后收款的订单记录异常", ex);
            }

            return null;
        }

        /// <summary>
        /// 获取有效订单，有效金额
        /// </summary>
        public WaterOrderInfo GetEffectiveOrder(SOrderItem search)
        {
            try
            {
                // Status filters are skipped (false) because this query fixes PayStatus=1 itself.
                string searchStr = SearchStr(search,false);
                using (SQLiteConnection conn = Conn())
                {
                    // Keeps paid orders that are either not refunded (RefundMoney null or 0) or
                    // refunded with money left (Is_Refund non-zero and PayMoney above
                    // RefundMoney). Fully refunded orders drop out.
                    string queryStr = string.Format("select * from OrderItem where 1=1 {0} and PayStatus=1 and ((Is_Refund !=0 and PayMoney>RefundMoney) or RefundMoney is null or RefundMoney=0) ", searchStr);
                    List<OrderItem> list = conn.Query<OrderItem>(queryStr, search).ToList();
                    var num = 0;
                    float price = 0f;
                    decimal prepayMoney = 0;
                    foreach (var item in list)
                    {
                        // Per-order amount: Pri_Paymoney when stored, taken as is. Otherwise
                        // TotalMoney minus coupon and store discounts, with missing ones as 0,
                        // minus RefundMoney when Is_Refund is non-zero. Example: Pri_Paymoney 10,
                        // plus TotalMoney 20 with coupon 2, store 1 and refund 5, gives 10 + 12 =
                        // 22.
                        if (item.Pri_Paymoney != null)
                        {
                            price = price + item.Pri_Paymoney.Value;
                        }
                        else if (item.TotalMoney != null)
                        {
                            float couponDiscount = item.CouponDiscount == null ? 0f : item.CouponDiscount.Value;
                            float storeDiscount = item.StoreDiscount == null ? 0f : item.StoreDiscount.Value;
                            price = price + (item.TotalMoney.Value - couponDiscount - storeDiscount);
                            if (item.Is_Refund != 0)
                            {
                                if (item.RefundMoney != null)
                                {
                                    price = price - item.RefundMoney.Value;
                                }
                            }
                        }

                        // PrePayMoney sums PayMoney over every matched row, whatever its is_pre
                        // value, by parsing each value's text form as a decimal.
                        prepayMoney += decimal.Parse(item.PayMoney.ToString());
                        // Orders with is_pre "2" count toward the money totals but not toward
                        // OrderNum.
                        if (item.is_pre != "2")
                        {
                            num++;
                        }
                    }
                    // The float total is converted to decimal through its string form. The
                    // current-page fields are left at 0 for the caller to fill.
                    var waterInfo = new WaterOrderInfo
                    {
                        Amount = decimal.Parse(price.ToString()),
                        OrderNum = num,
                        PrePayMoney = prepayMoney,
                        CurrPageAmount = 0,
                        CurrPageOrderNum = 0,
                    };
                    return waterInfo;
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("获取有效订单，有效金额异常", ex);
            }
            // Reached only after an exception, so the caller gets null instead of zero totals.
            return null;
        }
        #endregion

        #region 结算记录保存
        /// <summary>
        /// 结算相关 获取订单列表用于结算
        /// </summary>
        public List<SettlementItem> GetSettlement(int starttime, int endtime)
        {
            try
            {
                using (SQLiteConnection conn = Conn())
                {
                    // Returns settlements that lie inside the range: StartTime at or after
                    // starttime and EndTime at or before endtime. An open settlement (EndTime 0)
                    // always passes the end bound, so it is returned when its StartTime is in
                    // range.
                    string queryStr = string.Format("select * from Settlement where (StartTime>='{0}' and EndTime<='{1}') ", starttime, endtime);
                    var list = conn.Query<SettlementItem>(queryStr).ToList();

                    return list;
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("获取订单列表(用于结算)异常", ex);
                return null;
            }
        }

        public SettlementItem GetSettlement(string guidValue)
        {
            try
            {
                using (SQLiteConnection conn = Conn())
                {
                    string queryStr = "select * from Settlement where guidvalue=@guidValue";
                    // The first settlement with this guid, or null when there is none or when an
                    // error occurs.
                    var result = conn.Query<SettlementItem>(queryStr, new { guidValue = guidValue }).FirstOrDefault();
                    return result;
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("获取订单列表(用于结算)异常", ex);
                return null;
            }
        }

        /// <summary>
        /// 生成结算订单
        /// </summary>
        public int AddSettlement(SettlementItem settlementItem)
        {
            try
            {
                using (SQLiteConnection conn = Conn())
                {
                    // The ServerId property is bound to the serverid column; every other value is
                    // bound by its matching name. Returns 1 on success and 0 on error.
                    int result = conn.Execute("insert into Settlement(GuidValue,StartTime,EndTime,dgpay_unpaid_num,dgpay_unpaid_money,dgpay_paid_num,dgpay_paid_money,dgpay_failed_num,dgpay_failed_money,dgpay_canceled_num,dgpay_canceled_money,dgpay_refunded_num,dgpay_refunded_money,dgpay_total_pri_paymoney,unpay_unpaid_num,unpay_unpaid_money,unpay_paid_num,unpay_paid_money,unpay_failed_num,unpay_failed_money,unpay_canceled_num,unpay_canceled_money,unpay_refunded_num,unpay_refunded_money,unpay_total_pri_paymoney,bestpay_unpaid_num,bestpay_unpaid_money,bestpay_paid_num,bestpay_paid_money,bestpay_failed_num,bestpay_failed_money,bestpay_canceled_num,bestpay_canceled_money,bestpay_refunded_num,bestpay_refunded_money,bestpay_total_pri_paymoney,alipay_unpaid_num,alipay_unpaid_money,alipay_paid_num,alipay_paid_money,alipay_failed_num,alipay_failed_money,alipay_canceled_num,alipay_canceled_money,alipay_refunded_num,alipay_refunded_money,alipay_total_pri_paymoney,wxpay_unpaid_num,wxpay_unpaid_money,wxpay_paid_num,wxpay_paid_money,wxpay_failed_num,wxpay_failed_money,wxpay_canceled_num,wxpay_canceled_money,wxpay_refunded_num,wxpay_refunded_money,wxpay_total_pri_paymoney,bdpay_unpaid_num,bdpay_unpaid_money,bdpay_paid_num,bdpay_paid_money,bdpay_failed_num,bdpay_failed_money,bdpay_canceled_num,bdpay_canceled_money,bdpay_refunded_num,bdpay_refunded_money,bdpay_total_pri_paymoney,total_paid_count,total_paymoney,total_pri_paymoney,total_cancel_money,total_refund_money,PrintStatus,  cashpay_unpaid_num,cashpay_unpaid_money,cashpay_paid_num,cashpay_paid_money,cashpay_failed_num,cashpay_failed_money,cashpay_canceled_num,cashpay_canceled_money,cashpay_refunded_num,cashpay_refunded_money,cashpay_total_pri_paymoney,mid,alipay_finish_num,alipay_finish_money,wxpay_finish_num,wxpay_finish_money,is_pre,serverid) values(@GuidValue,@StartTime,@EndTime,@dgpay_unpaid_num,@dgpay_unpaid_money,@dgpay_paid_num,@dgpay_paid_money,@dgpay_failed_num,@dgpay_failed_money,@dgpay_canceled_num,@dgpay_canceled_money,@dgpay_refunded_num,@dgpay_refunded_money,@dgpay_total_pri_paymoney,@unpay_unpaid_num,@unpay_unpaid_money,@unpay_paid_num,@unpay_paid_money,@unpay_failed_num,@unpay_failed_money,@unpay_canceled_num,@unpay_canceled_money,@unpay_refunded_num,@unpay_refunded_money,@unpay_total_pri_paymoney,@bestpay_unpaid_num,@bestpay_unpaid_money,@bestpay_paid_num,@bestpay_paid_money,@bestpay_failed_num,@bestpay_failed_money,@bestpay_canceled_num,@bestpay_canceled_money,@bestpay_refunded_num,@bestpay_refunded_money,@bestpay_total_pri_paymoney,@alipay_unpaid_num,@alipay_unpaid_money,@alipay_paid_num,@alipay_paid_money,@alipay_failed_num,@alipay_failed_money,@alipay_canceled_num,@alipay_canceled_money,@alipay_refunded_num,@alipay_refunded_money,@alipay_total_pri_paymoney,@wxpay_unpaid_num,@wxpay_unpaid_money,@wxpay_paid_num,@wxpay_paid_money,@wxpay_failed_num,@wxpay_failed_money,@wxpay_canceled_num,@wxpay_canceled_money,@wxpay_refunded_num,@wxpay_refunded_money,@wxpay_total_pri_paymoney,@bdpay_unpaid_num,@bdpay_unpaid_money,@bdpay_paid_num,@bdpay_paid_money,@bdpay_failed_num,@bdpay_failed_money,@bdpay_canceled_num,@bdpay_canceled_money,@bdpay_refunded_num,@bdpay_refunded_money,@bdpay_total_pri_paymoney,@total_paid_count,@total_paymoney,@total_pri_paymoney,@total_cancel_money,@total_refund_money,@PrintStatus,@cashpay_unpaid_num,@cashpay_unpaid_money,@cashpay_paid_num,@cashpay_paid_money,@cashpay_failed_num,@cashpay_failed_money,@cashpay_canceled_num,@cashpay_canceled_money,@cashpay_refunded_num,@cashpay_refunded_money,@cashpay_total_pri_paymoney,@mid,@alipay_finish_num,@alipay_finish_money,@wxpay_finish_num,@wxpay_finish_money,@is_pre,@ServerId)", settlementItem);
                    return result;
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("保存结算记录异常", ex);
                return 0;
            }

        }
        /// <summary>
        /// 更新结算记录
        /// </summary>
        public int UpdateSettlement(SettlementItem settlementItem)
        {
            try
            {
                using (SQLiteConnection conn = Conn())
                {
                    string guid="";
                    // A non-zero ServerId selects the row by serverid, with the number written
                    // into the SQL; otherwise the row is matched by GuidValue. Example: ServerId
                    // 42 gives "where serverid =42".
                    if (settlementItem.ServerId != 0)
                    {
                        guid = "serverid ="+settlementItem.ServerId;
                    }
                    else
                    {
                         guid= "GuidValue=@GuidValue";
                    }
                    StringBuilder sb = new StringBuilder();
                    // The SET list covers the unpay, bestpay, alipay, wxpay, bdpay and cashpay
                    // groups plus the totals and flags. The dgpay columns, GuidValue and serverid
                    // keep the values AddSettlement wrote.
                    sb.Append("update Settlement set StartTime=@StartTime,EndTime=@EndTime,");

                    sb.Append("unpay_unpaid_num=@unpay_unpaid_num,unpay_unpaid_money=@unpay_unpaid_money,unpay_paid_num=@unpay_paid_num,");
                    sb.Append("unpay_paid_money=@unpay_paid_money,unpay_failed_num=@unpay_failed_num,unpay_failed_money=@unpay_failed_money,unpay_canceled_num=@unpay_canceled_num,");
                    sb.Append("unpay_canceled_money=@unpay_canceled_money,unpay_refunded_num=@unpay_refunded_num,unpay_refunded_money=@unpay_refunded_money,unpay_total_pri_paymoney=@unpay_total_pri_paymoney,");

                    sb.Append("bestpay_unpaid_num=@bestpay_unpaid_num,bestpay_unpaid_money=@bestpay_unpaid_money,bestpay_paid_num=@bestpay_paid_num,");
                    sb.Append("bestpay_paid_money=@bestpay_paid_money,bestpay_failed_num=@bestpay_failed_num,bestpay_failed_money=@bestpay_failed_money,bestpay_canceled_num=@bestpay_canceled_num,");
                    sb.Append("bestpay_canceled_money=@bestpay_canceled_money,bestpay_refunded_num=@bestpay_refunded_num,bestpay_refunded_money=@bestpay_refunded_money,bestpay_total_pri_paymoney=@bestpay_total_pri_paymoney,");

                    sb.Append("alipay_unpaid_num=@alipay_unpaid_num,alipay_unpaid_money=@alipay_unpaid_money,alipay_paid_num=@alipay_paid_num,");
                    sb.Append("alipay_paid_money=@alipay_paid_money,alipay_failed_num=@alipay_failed_num,alipay_failed_money=@alipay_failed_money,alipay_canceled_num=@alipay_canceled_num,");
                    sb.Append("alipay_canceled_money=@alipay_canceled_money,alipay_refunded_num=@alipay_refunded_num,alipay_refunded_money=@alipay_refunded_money,alipay_total_pri_paymoney=@alipay_total_pri_paymoney,");

                    sb.Append("wxpay_unpaid_num=@wxpay_unpaid_num,wxpay_unpaid_money=@wxpay_unpaid_money,wxpay_paid_num=@wxpay_paid_num,");
                    sb.Append("wxpay_paid_money=@wxpay_paid_money,wxpay_failed_num=@wxpay_failed_num,wxpay_failed_money=@wxpay_failed_money,wxpay_canceled_num=@wxpay_canceled_num,");
                    sb.Append("wxpay_canceled_money=@wxpay_canceled_money,wxpay_refunded_num=@wxpay_refunded_num,wxpay_refunded_money=@wxpay_refunded_money,wxpay_total_pri_paymoney=@wxpay_total_pri_paymoney,");

                    sb.Append("bdpay_unpaid_num=@bdpay_unpaid_num,bdpay_unpaid_money=@bdpay_unpaid_money,bdpay_paid_num=@bdpay_paid_num,");
                    sb.Append("bdpay_paid_money=@bdpay_paid_money,bdpay_failed_num=@bdpay_failed_num,bdpay_failed_money=@bdpay_failed_money,bdpay_canceled_num=@bdpay_canceled_num,");
                    sb.Append("bdpay_canceled_money=@bdpay_canceled_money,bdpay_refunded_num=@bdpay_refunded_num,bdpay_refunded_money=@bdpay_refunded_money,bdpay_total_pri_paymoney=@bdpay_total_pri_paymoney,");

                    sb.Append("cashpay_unpaid_num=@cashpay_unpaid_num,cashpay_unpaid_money=@cashpay_unpaid_money,cashpay_paid_num=@cashpay_paid_num,");
                    sb.Append("cashpay_paid_money=@cashpay_paid_money,cashpay_failed_num=@cashpay_failed_num,cashpay_failed_money=@cashpay_failed_money,cashpay_canceled_num=@cashpay_canceled_num,");
                    sb.Append("cashpay_canceled_money=@cashpay_canceled_money,cashpay_refunded_num=@cashpay_refunded_num,cashpay_refunded_money=@cashpay_refunded_money,cashpay_total_pri_paymoney=@cashpay_total_pri_paymoney,");

                    sb.Append("total_paid_count=@total_paid_count,total_paymoney=@total_paymoney,total_pri_paymoney=@total_pri_paymoney,total_cancel_money=@total_cancel_money,total_refund_money=@total_refund_money,");

                    sb.Append(string.Format("PrintStatus=@PrintStatus,mid=@mid,alipay_finish_num=@alipay_finish_num,alipay_finish_money=@alipay_finish_money,wxpay_finish_num=@wxpay_finish_num,wxpay_finish_money=@wxpay_finish_money,is_pre=@is_pre where {0}", guid));

                    // Returns the affected-row count, which is 0 when no row matches the chosen
                    // key.
                    int result = conn.Execute(sb.ToString(), settlementItem);
                    return result;
                }

            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("更新结算记录", ex);
                return 0;
            }
        }

        /// <summary>
        /// 获取结算记录列表
        /// </summary>
        public List<SettlementItem> GetSettlementItemList(Page page,int mid=0,int is_pre=0)
        {
            try
            {
                using (SQLiteConnection conn = Conn())
                {
                    // Selects closed settlements (EndTime non-zero) for this mid or for mid 0,
                    // with the given is_pre flag. All of them are loaded only to set
                    // page.DataCount.
                    string queryCountSql = string.Format("select * from Settlement where EndTime!=0 and (mid ={0} or mid=0) and is_pre={1} order by EndTime desc",mid,is_pre);

                    var listCount = conn.Query<SettlementItem>(queryCountSql).ToList();
                    page.DataCount = listCount.Count();
                    int start = (page.CurrentPage - 1) * page.PageSize;
                    // Pages by EndTime: the inner query picks one page of EndTime values, and the
                    // outer query returns every row with those values. Settlements sharing an
                    // EndTime therefore come back together, and a page can hold more than PageSize
                    // rows. The outer query applies no mid or is_pre filter.
                    string queryStr = string.Format("select * from Settlement where EndTime in(select EndTime from Settlement where EndTime!=0 and (mid ={0} or mid=0) and is_pre={3} order by EndTime desc limit '{1}','{2}') order by EndTime desc", mid,start, page.PageSize,is_pre);
                    var list = conn.Query<SettlementItem>(queryStr).ToList();

                    return list;
                }

            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("获取结算记录异常", ex);
            }

            return null;
        }

        /// <summary>
        /// 获取未结算记录列表
        /// </summary>
        public List<SettlementItem> GetUnSettlementList()
        {
            try
            {
                using (SQLiteConnection conn = Conn())
                {
                    // An EndTime of 0 marks a settlement that has not been closed yet.
                    string queryStr = "select * from Settlement where EndTime=0";
                    var list = conn.Query<SettlementItem>(queryStr).ToList();

                    return list;

                }

            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("获取未结算记录异常", ex);
            }

            return null;
        }

        /// <summary>
        /// 获取最近结算记录的结束时间
        /// </summary>
        public int GetSettlementTime()
        {
            try
            {
                using (SQLiteConnection conn = Conn())
                {
                    // Reads the largest EndTime, the first row in descending order, as a string.
                    // An empty table gives null, which Convert.ToInt32 turns into 0.
                    string queryStr = string.Format("select EndTime from Settlement order by EndTime desc");
                    string time = conn.Query<string>(queryStr).FirstOrDefault();

                    return Convert.ToInt32(time);
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog(string.Empty, ex);
                // Errors also give 0, so UpdateOrderWaterItem then treats every order with a
                // positive AddTime as newer than the last settlement.
                return 0;
            }

        }
        #endregion
    }
}
