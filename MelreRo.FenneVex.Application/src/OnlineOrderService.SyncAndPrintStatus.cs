/*
 * Fetches online orders through _onlineOrderRepository, queries which orders have print status,
 * and turns raw codes into display text for printed slips. SyncOrder and SyncOrderAll send the
 * cached LfKey and LfSecretKey with each request and map the reply into a ResultModel whose Result
 * separates repository errors, service refusals (Fail) and success. SyncOrderData and
 * SyncOrderDataByType sit above SyncOrder. Under the shared SyncOnlineOrderlock, they build the
 * current day's Unix-time window and take a start time from GetLastOrderTime. They then collect
 * each type's orders into a dictionary through AddOrderInfoAndNum. The two print-status methods
 * turn a JSON reply into a list of order ids. The remaining helpers map payment codes, status
 * numbers, print headers and Unix times to text, reading header text from GlobalCacheService.
 */
namespace MelreRo.FenneVex.Application
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Drawing.Printing;
    using System.Globalization;

    using MelreRo.FenneVex.Common;
    using MelreRo.FenneVex.Domain;
    using MelreRo.FenneVex.Domain.Enum;
    using MelreRo.FenneVex.Domain.Model;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    ///  OnlineOrderService
    /// </summary>
    public partial class OnlineOrderService : IOnlineOrderService, IService, IOnlineOrderClientService
    {
        #region Public Methods

        /// <summary>
        /// 转型到泛型的方法
        /// </summary>
        /// <param name="sender">数据</param>
        /// <typeparam name="T">泛型类型</typeparam>
        /// <returns>泛型类型</returns>
        public static T ConvertToType<T>(object sender)
        {
            // A null sender, or one whose ToString is empty or whitespace, yields default(T), so
            // an empty string asked for as int gives 0 and as string gives null. Anything else
            // goes through Convert.ChangeType, which throws for text it cannot parse, for example
            // "abc" to int.
            return sender == null || string.IsNullOrWhiteSpace(sender.ToString()) ? default(T) : (T)Convert.ChangeType(sender, typeof(T));
        }

        /// <summary>
        /// 获取支付方式
        /// </summary>
        /// <param name="paytype">支付方式</param>
        /// <returns>支付方式</returns>
        public static string GetPayType(string paytype)
        {
            // Unknown codes fall through the switch and leave this empty default, so the caller
            // gets an empty string for both null and unrecognised input.
            string result = string.Empty;
            if (paytype == null)
            {
                return string.Empty;
            }

            // Matching is exact and case-sensitive: "wxpay" gets a label but "WXPAY" or " wxpay"
            // does not. Each known gateway code maps to one fixed display label.
            switch (paytype)
            {
                case "wxpay":
                    result = "微信支付";
                    break;
                case "alipay":
                    result = "支付宝支付";
                    break;
                case "baidu":
                    result = "百度钱包支付";
                    break;
                case "cardpay":
                    result = "会员卡支付";
                    break;
                case "tenpay":
                    result = "财付通";
                    break;
                case "kuaiqian":
                    result = "快钱支付";
                    break;
                case "bankpay":
                    result = "银行支付";
                    break;
                case "fypay":
                    result = "银行2支付";
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        ///  打印头
        /// </summary>
        /// <param name="printType">打印类型</param>
        /// <param name="onlineOrderType">在线订单类型类型</param>
        /// <returns>头</returns>
        private string GetHeaderContent(PrintTypeEnum printType, OnlineOrderTypeEnum onlineOrderType)
        {
            // Stays empty when no branch below applies. That happens for a print type outside the
            // five handled here and, under the Shop or Customer print types, for order types not
            // listed in the inner switch, such as Storepro or Groupon.
            var result = string.Empty;

            // Shop and Customer copies pick their header by order type, while Kitchen, Mall and
            // Hotel copies each use one setting regardless of order type.
            switch (printType)
            {
                    case PrintTypeEnum.Shop:
                    switch (onlineOrderType)
                    {
                        case OnlineOrderTypeEnum.Food:
                        case OnlineOrderTypeEnum.Waimai:
                        case OnlineOrderTypeEnum.Book:
                            // Food, Waimai and Book share one merchant header setting. A null or
                            // empty setting falls back to the fixed merchant label, while a
                            // whitespace-only setting counts as set and is printed as is.
                            var shoperContent = GlobalCacheService.Instance.OnlineOrderPrintConfig.ShoperContent;
                            result = !string.IsNullOrEmpty(shoperContent) ? shoperContent : "商户联";
                            break;
                        case OnlineOrderTypeEnum.Retail:
                        case OnlineOrderTypeEnum.Shop:
                            // Retail and Shop orders read a separate merchant header setting, with
                            // the same merchant-label fallback.
                            var shoperShopContent = GlobalCacheService.Instance.OnlineOrderPrintConfig.ShoperShopContent;
                            result = !string.IsNullOrEmpty(shoperShopContent) ? shoperShopContent : "商户联";
                            break;
                        case OnlineOrderTypeEnum.Hotel:
                            var shoperHotelContent = GlobalCacheService.Instance.OnlineOrderPrintConfig.ShoperHotelContent;
                            result = !string.IsNullOrEmpty(shoperHotelContent) ? shoperHotelContent : "商户联";
                            break;
                    }

                    break;

                case PrintTypeEnum.Customer:
                    switch (onlineOrderType)
                    {
                        case OnlineOrderTypeEnum.Food:
                        case OnlineOrderTypeEnum.Waimai:
                        case OnlineOrderTypeEnum.Book:
                            // Customer copies follow the same grouping as merchant copies, each
                            // group reading its own setting and falling back to the fixed customer
                            // label.
                            var customerContent = GlobalCacheService.Instance.OnlineOrderPrintConfig.CustomerContent;
                            result = !string.IsNullOrEmpty(customerContent) ? customerContent : "顾客联";
                            break;
                        case OnlineOrderTypeEnum.Hotel:
                            var customerHotelContent = GlobalCacheService.Instance.OnlineOrderPrintConfig.CustomerHotelContent;
                            result = !string.IsNullOrEmpty(customerHotelContent) ? customerHotelContent : "顾客联";
                            break;
                        case OnlineOrderTypeEnum.Retail:
                        case OnlineOrderTypeEnum.Shop:
                            var customerShopContent = GlobalCacheService.Instance.OnlineOrderPrintConfig.CustomerShopContent;
                            result = !string.IsNullOrEmpty(customerShopContent) ? customerShopContent : "顾客联";
                            break;
                    }

                    break;

                case PrintTypeEnum.Kitchen:
                    // The kitchen header ignores onlineOrderType, so every order type gets the
                    // same kitchen heading.
                    var kitchenerContent = GlobalCacheService.Instance.OnlineOrderPrintConfig.KitchenerContent;
                    result = !string.IsNullOrEmpty(kitchenerContent) ? kitchenerContent : "厨房联";
                    break;

                case PrintTypeEnum.Mall:
                    var mallerShopContent = GlobalCacheService.Instance.OnlineOrderPrintConfig.MallerShopContent;
                    result = !string.IsNullOrEmpty(mallerShopContent) ? mallerShopContent : "商场联";
                    break;

                case PrintTypeEnum.Hotel:
                    var hotelContent = GlobalCacheService.Instance.OnlineOrderPrintConfig.HotelContent;
                    result = !string.IsNullOrEmpty(hotelContent) ? hotelContent : "酒店联";
                    break;
            }

            return result;
        }

        /// <summary>
        /// 同步order
        /// </summary>
        /// <param name="addTime">addTime</param>
        /// <param name="startTime">startTime</param>
        /// <param name="endTime">endTime</param>
        /// <param name="page">page</param>
        /// <returns>涉及订单类型</returns>
        public ResultModel<OnlineOrderAllInfo> SyncOrderAll(string addTime, string startTime, string endTime, Page page)
        {
            // Credentials are read from the cached program configuration at call time rather than
            // held by the service.
            var responseModel = this._onlineOrderRepository.SyncOrderAll(
                            GlobalCacheService.Instance.ProgramConfig.LfKey,
                            GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                            addTime,
                            startTime,
                            endTime,
                            page);
            // The checks run in order, and the first failing one decides the outcome. No response,
            // a repository-level failure and an undeserializable payload all give Error, while a
            // response whose Status is not 1 gives Fail with the service's Info text.
            if (responseModel == null)
            {
                return new ResultModel<OnlineOrderAllInfo>
                {
                    Result = ResultCode.Error,
                    Message = "无法获取信息，请再次获取！"
                };
            }

            if (responseModel.Result != RepositoryCode.Success)
            {
                return new ResultModel<OnlineOrderAllInfo>
                {
                    Result = ResultCode.Error,
                    Message = responseModel.Info
                };
            }

            // Status is tested only after Result is Success, so Fail means the request completed
            // but the service refused it.
            if (responseModel.Status != 1)
            {
                return new ResultModel<OnlineOrderAllInfo>
                {
                    Result = ResultCode.Fail,
                    Message = responseModel.Info
                };
            }

            // A null deserialization result reports Error rather than an empty success.
            var data = JsonHelper.Deserialize<OnlineOrderAllInfo>(responseModel.Data);
            if (data == null)
            {
                return new ResultModel<OnlineOrderAllInfo>
                {
                    Result = ResultCode.Error,
                    Message = "无法获取信息列表，请再次获取！"
                };
            }

            return new ResultModel<OnlineOrderAllInfo> { Result = ResultCode.Success, Data = data };
        }

        /// <summary>
        /// 同步order
        /// </summary>
        /// <param name="orderType">orderType</param>
        /// <param name="addTime">addTime</param>
        /// <param name="startTime">startTime</param>
        /// <param name="endTime">endTime</param>
        /// <param name="page">page</param>
        /// <returns>订单id: key </returns>
        public ResultModel<OnlineOrderInfo> SyncOrder(OnlineOrderTypeEnum orderType, string addTime, string startTime, string endTime, Page page)
        {
            // Same request flow and result mapping as SyncOrderAll, but filtered by orderType and
            // typed to OnlineOrderInfo.
            var responseModel = this._onlineOrderRepository.SyncOrder(GlobalCacheService.Instance.ProgramConfig.LfKey,
                            GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                            orderType,
                            addTime,
                            startTime,
                            endTime,
                            page);
            if (responseModel == null)
            {
                return new ResultModel<OnlineOrderInfo>
                {
                    Result = ResultCode.Error,
                    Message = "无法获取信息，请再次获取！"
                };
            }

            if (responseModel.Result != RepositoryCode.Success)
            {
                return new ResultModel<OnlineOrderInfo>
                {
                    Result = ResultCode.Error,
                    Message = responseModel.Info
                };
            }

            if (responseModel.Status != 1)
            {
                return new ResultModel<OnlineOrderInfo>
                {
                    Result = ResultCode.Fail,
                    Message = responseModel.Info
                };
            }

            var data = JsonHelper.Deserialize<OnlineOrderInfo>(responseModel.Data);
            if (data == null)
            {
                return new ResultModel<OnlineOrderInfo>
                {
                    Result = ResultCode.Error,
                    Message = "无法获取信息列表，请再次获取！"
                };
            }

            // Writes the returned count into the caller's page object. The sync methods below all
            // pass the shared this._page, so after SyncOrderData its DataCount holds the count of
            // the last type that deserialized successfully, not a total.
            page.DataCount = data.Count;
            return new ResultModel<OnlineOrderInfo> { Result = ResultCode.Success, Data = data };
        }

        /// <summary>  
        /// 按类型获取订单数据 
        /// </summary>
        /// <param name="orderType">订单类型</param>
        /// <param name="cur_date">指定日期</param>
        /// <returns>订单数据源</returns>
        public ConcurrentDictionary<OnlineOrderTypeEnum, OnlineOrderInfo> SyncOrderDataByType(OnlineOrderTypeEnum orderType, string cur_date = "")
        {
            // Filled only through AddOrderInfoAndNum. It is returned empty when nothing was found
            // or when any step inside the lock failed.
            var result = new ConcurrentDictionary<OnlineOrderTypeEnum, OnlineOrderInfo>();
            // Bounds default to today's local day, first and last second, written as text so they
            // can be parsed back and converted to Unix time below.
            string addTimeEnd = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
            string addTimeEndLast = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
            // 如果指定了日期则更改时间范围条件
            if (cur_date != "")
            {
                // cur_date is expected as year-month-day text. It is joined to the time of day and
                // later read by DateTime.Parse under the current culture. Text that cannot be
                // parsed throws from the lines below, which sit outside the try, so that exception
                // reaches the caller.
                addTimeEnd = cur_date + " 00:00:00";
                addTimeEndLast = cur_date + " 23:59:59";
            }

            // Both bounds become Unix-time integers and then invariant-culture strings, the form
            // that GetLastOrderTime and SyncOrder receive.
            var addTimeEndInt = UnixTimeUtil.GetUnixTime(DateTime.Parse(addTimeEnd));
            addTimeEnd = addTimeEndInt.ToString(CultureInfo.InvariantCulture);
            var addTimeEndLastInt = UnixTimeUtil.GetUnixTime(DateTime.Parse(addTimeEndLast));
            addTimeEndLast = addTimeEndLastInt.ToString(CultureInfo.InvariantCulture);
            // SyncOnlineOrderlock is also taken by SyncOrderData, so a per-type fetch and a full
            // fetch do not overlap while they share this lock object.
            lock (SyncOnlineOrderlock)
            {
                try
                {
                    // GetLastOrderTime is given the day window as strings, and a result of 0 is
                    // treated as no earlier order in that window.
                    var lastTime = this.GetLastOrderTime(orderType, addTimeEnd, addTimeEndLast);

                    // When lastTime is 0, Convert.ToInt32 turns the day-start string back into a
                    // number, so the fetch starts at the day start. Otherwise it starts at the
                    // last order time. In both cases the value goes through GetDataTime before it
                    // is sent.
                    var orderDate = this.SyncOrder(
                        orderType,
                        this.GetDataTime(lastTime == 0 ? Convert.ToInt32(addTimeEnd) : lastTime),
                        addTimeEnd,
                        addTimeEndLast,
                        this._page);
                    // Only a non-empty list is added, so an empty or failed fetch leaves the
                    // dictionary without an entry for this type.
                    if (orderDate != null && orderDate.Data != null && (orderDate.Data.List != null && orderDate.Data.List.Count > 0))
                    {
                      this.AddOrderInfoAndNum(result, orderType, orderDate.Data);
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and swallowed, so the caller receives the same empty
                    // dictionary for a failure as for a day with no new orders.
                    LogUtil.ErrorLog("在线的更新订单数据错误", ex);
                }
            }

            return result;
        }

        /// <summary>  
        /// 获取订单类型item 
        /// </summary>
        /// <returns>获取订单类型item</returns>
        private ShopOrderType GetOrderTypeItem()
        {
            // A failed read of the shop's order types yields a ShopOrderType built from eight
            // zeros, so callers always get an object rather than null.
            var orderModel = this.GetShopOrderType();
            if (orderModel.Result != ResultCode.Success)
            {
                return new ShopOrderType(0, 0, 0, 0, 0, 0, 0, 0);
            }

            // A successful reply with a null ShopType gets the same zero-filled fallback.
            return orderModel.Data.ShopType ?? new ShopOrderType(0, 0, 0, 0, 0, 0, 0, 0);
        }

        /// <summary>
        /// 获取item是否选中
        /// </summary>
        /// <param name="dicItem">dic</param>
        /// <param name="key">key</param>
        /// <returns>依据</returns>
        private bool GetDicItem(Dictionary<string, int> dicItem, string key)
        {
            // An absent key and any value other than 1, including 0 or 2, both count as not
            // selected. A null dictionary throws here, and inside SyncOrderData that exception is
            // caught and gives an empty result.
            return dicItem.ContainsKey(key) && dicItem[key] == 1;
        }

        /// <summary>
        /// 获取新的订单数据
        /// </summary>
        /// <returns>订单数据源</returns>
        public ConcurrentDictionary<OnlineOrderTypeEnum, OnlineOrderInfo> SyncOrderData()
        {
            var result = new ConcurrentDictionary<OnlineOrderTypeEnum, OnlineOrderInfo>();
            // The lower bound of the range is midnight of today.
            var addTimeEnd = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
            // Only today's window is used; unlike SyncOrderDataByType there is no date parameter.
            var addTimeEndLast = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
            // These use the current culture's integer formatting, whereas SyncOrderDataByType
            // formats the same values with the invariant culture.
            addTimeEnd = UnixTimeUtil.GetUnixTime(DateTime.Parse(addTimeEnd)).ToString();

            addTimeEndLast = UnixTimeUtil.GetUnixTime(DateTime.Parse(addTimeEndLast)).ToString();
            // The early returns inside this block release SyncOnlineOrderlock as they leave.
            lock (SyncOnlineOrderlock)
            {
                try
                {
                    // The flag suffixes do not follow the order type names. isGetData is Food
                    // (paired with the WM variables), SC is Waimai, KC is Book, DC is Shop, ST is
                    // Retail, CY is Storepro, TZ is Hotel and TT is Groupon.
                    var isGetData = false;
                    var isGetDataSC = false;
                    var isGetDataKC = false;
                    var isGetDataDC = false;
                    var isGetDataST = false;
                    var isGetDataCY = false;
                    var isGetDataTZ = false;
                    var isGetDataTT = false;
                    // These are server-side shop settings. A type is fetched only when this
                    // object's flag equals 1 and the local print configuration also selects it.
                    var orderTypeInfo = this.GetOrderTypeItem();

                    // OrderTypeJson is a JSON object of type keys to integers; for example
                    // {"food":1,"hotel":0} selects Food only, provided the shop also allows it. A
                    // blank setting returns before any flag is checked.
                    var orderType = GlobalCacheService.Instance.OnlineOrderPrintConfig.OrderTypeJson;
                    if (string.IsNullOrWhiteSpace(orderType))
                    {
                        return result;
                    }

                    var orderTypeConfig = JsonHelper.Deserialize<Dictionary<string, int>>(orderType);
                    if (orderTypeInfo.Food == 1 && this.GetDicItem(orderTypeConfig, "food"))
                    {
                        isGetData = true;
                    }

                    // 店内
                    if (orderTypeInfo.Shop == 1 && this.GetDicItem(orderTypeConfig, "shop"))
                    {
                        isGetDataDC = true;
                    }

                    // 外卖
                    if (orderTypeInfo.Waimai == 1 && this.GetDicItem(orderTypeConfig, "waimai"))
                    {
                        isGetDataSC = true;
                    }

                    // 预定
                    if (orderTypeInfo.Book == 1 && this.GetDicItem(orderTypeConfig, "book"))
                    {
                        isGetDataKC = true;
                    }

                    // 酒店
                    if (orderTypeInfo.Hotel == 1 && this.GetDicItem(orderTypeConfig, "hotel"))
                    {
                        isGetDataTZ = true;
                    }

                    if (orderTypeInfo.Retail == 1 && this.GetDicItem(orderTypeConfig, "retail"))
                    {
                        isGetDataST = true;
                    }

                    // 商品订单
                    if (orderTypeInfo.StorePro == 1 && this.GetDicItem(orderTypeConfig, "storepro"))
                    {
                        isGetDataCY = true;
                    }

                    // 优惠券订单
                    if (orderTypeInfo.Groupon == 1 && this.GetDicItem(orderTypeConfig, "groupon"))
                    {
                        isGetDataTT = true;
                    }

                    // With no type enabled on both sides, the method returns before any
                    // GetLastOrderTime or SyncOrder call.
                    if (!isGetData && !isGetDataSC && !isGetDataKC && !isGetDataDC && !isGetDataST && !isGetDataCY && !isGetDataTZ
                        && !isGetDataTT)
                    {
                        return result;
                    }

                    // All last order times are read before any fetch starts, and a disabled type
                    // keeps 0 and is never fetched.
                    var lastTimeWM = isGetData ? this.GetLastOrderTime(OnlineOrderTypeEnum.Food, addTimeEnd, addTimeEndLast) : 0;
                    var lastTimeST = isGetDataST ? this.GetLastOrderTime(OnlineOrderTypeEnum.Retail, addTimeEnd, addTimeEndLast) : 0;
                    var lastTimeSC = isGetDataSC ? this.GetLastOrderTime(OnlineOrderTypeEnum.Waimai, addTimeEnd, addTimeEndLast) : 0;
                    var lastTimeKC = isGetDataKC ? this.GetLastOrderTime(OnlineOrderTypeEnum.Book, addTimeEnd, addTimeEndLast) : 0;
                    //酒店
                    var lastTimeTZ = isGetDataTZ ? this.GetLastOrderTime(OnlineOrderTypeEnum.Hotel, addTimeEnd, addTimeEndLast) : 0;
                    var lastTimeDC = isGetDataDC ? this.GetLastOrderTime(OnlineOrderTypeEnum.Shop, addTimeEnd, addTimeEndLast) : 0;
                    //商品订单
                    var lastTimeCY = isGetDataCY ? this.GetLastOrderTime(OnlineOrderTypeEnum.Storepro, addTimeEnd, addTimeEndLast) : 0;
                    // 优惠券
                    var lastTimeTT = isGetDataTT ? this.GetLastOrderTime(OnlineOrderTypeEnum.Groupon, addTimeEnd, addTimeEndLast) : 0;

                    // Unlike SyncOrderDataByType, a last time of 0 is passed to GetDataTime
                    // unchanged rather than replaced with the day start.
                    var orderDataWM = isGetData ? this.SyncOrder(
                        OnlineOrderTypeEnum.Food,
                        this.GetDataTime(lastTimeWM),
                        addTimeEnd,
                        addTimeEndLast,
                        this._page
                        ) : null;
                    // SyncOrder always returns a model, so this check only filters out disabled
                    // types. A failed fetch still reaches AddOrderInfoAndNum, with null Data or an
                    // empty list.
                    if (orderDataWM != null)
                    {
                      this.AddOrderInfoAndNum(result, OnlineOrderTypeEnum.Food, orderDataWM.Data);
                    }

                    // The fetch order is Food, Retail, Waimai, Book, Hotel, Shop, Storepro,
                    // Groupon. Each fetch is independent, but an exception stops the rest and
                    // keeps the entries already added.
                    var orderDataST = isGetDataST ? this.SyncOrder(
                        OnlineOrderTypeEnum.Retail,
                        this.GetDataTime(lastTimeST),
                        addTimeEnd,
                        addTimeEndLast,
                        this._page
                        ) : null;
                    if (orderDataST != null)
                    {
                       this.AddOrderInfoAndNum(result, OnlineOrderTypeEnum.Retail, orderDataST.Data);
                    }

                    var orderDataSC = isGetDataSC ? this.SyncOrder(
                        OnlineOrderTypeEnum.Waimai,
                        this.GetDataTime(lastTimeSC),
                        addTimeEnd,
                        addTimeEndLast,
                        this._page
                        ) : null;
                    if (orderDataSC != null)
                    {
                      this.AddOrderInfoAndNum(result, OnlineOrderTypeEnum.Waimai, orderDataSC.Data);
                    }

                    var orderDataKC = isGetDataKC ? this.SyncOrder(
                        OnlineOrderTypeEnum.Book,
                        this.GetDataTime(lastTimeKC),
                        addTimeEnd,
                        addTimeEndLast,
                        this._page
                        ) : null;
                    if (orderDataKC != null)
                    {
                       this.AddOrderInfoAndNum(result, OnlineOrderTypeEnum.Book, orderDataKC.Data);
                    }

                    var orderDataTZ = isGetDataTZ ? this.SyncOrder(
                        OnlineOrderTypeEnum.Hotel,
                        this.GetDataTime(lastTimeTZ),
                        addTimeEnd,
                        addTimeEndLast,
                        this._page) : null;
                    if (orderDataTZ != null)
                    {
                      this.AddOrderInfoAndNum(result, OnlineOrderTypeEnum.Hotel, orderDataTZ.Data);
                    }

                    var orderDataDC = isGetDataDC ? this.SyncOrder(
                        OnlineOrderTypeEnum.Shop,
                        this.GetDataTime(lastTimeDC),
                        addTimeEnd,
                        addTimeEndLast,
                        this._page
                        ) : null;
                    if (orderDataDC != null)
                    {
                      this.AddOrderInfoAndNum(result, OnlineOrderTypeEnum.Shop, orderDataDC.Data);
                    }

                    // 商品
                    var orderDataCY = isGetDataCY ? this.SyncOrder(
                        OnlineOrderTypeEnum.Storepro,
                        this.GetDataTime(lastTimeCY),
                        addTimeEnd,
                        addTimeEndLast,
                        this._page
                        ) : null;
                    if (orderDataCY != null)
                    {
                      this.AddOrderInfoAndNum(result, OnlineOrderTypeEnum.Storepro, orderDataCY.Data);
                    }

                    // 优惠券
                    var orderDataTT = isGetDataTT ? this.SyncOrder(
                        OnlineOrderTypeEnum.Groupon,
                        this.GetDataTime(lastTimeTT),
                        addTimeEnd,
                        addTimeEndLast,
                        this._page
                        ) : null;
                    if (orderDataTT != null)
                    {
                        this.AddOrderInfoAndNum(result, OnlineOrderTypeEnum.Groupon, orderDataTT.Data);
                    }
                }
                catch (Exception)
                {
                }
            }

            // The empty catch means any exception, including one from reading OrderTypeJson,
            // yields whatever was gathered so far, with nothing logged.
            return result;
        }

        /// <summary>
        /// 已打印订单
        /// </summary>
        /// <param name="addTime">addTime</param>
        /// <param name="orderId">orderId</param>
        /// <param name="groupOrderId">未打印组合订单</param>
        /// <returns>订单id: key</returns>
        public List<string> SyncPrintNewOrder(string addTime, string orderId, string groupOrderId)
        {
            // Collects order ids from the reply, and is returned partly filled if parsing fails
            // midway.
            List<string> result = new List<string>();

            // The last argument is fixed at 0. groupOrderId is not sent and is only used locally
            // to filter the groupon list.
            var responseModel = this._onlineOrderRepository.SyncPrintNewOrder(
                          GlobalCacheService.Instance.ProgramConfig.LfKey,
                          GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                          addTime,
                          orderId,
                          0);

            // Only a successful repository call with Status 1 is parsed; anything else is logged
            // and returns an empty list.
            if (responseModel.Result == RepositoryCode.Success && responseModel.Status == 1)
            {
                var jsonData = responseModel.Data.ToString();
                if (!string.IsNullOrWhiteSpace(jsonData))
                {
                    try
                    {
                        // Expects a JSON object with "list" and "groupon_list" arrays whose items
                        // carry "orderid", plus "addtime" in groupon_list. A missing array or
                        // field throws and is caught below.
                        JObject json = JObject.Parse(jsonData);
                        LogUtil.BehaviorLog(string.Format("SyncPrintNewOrder json is {0}", jsonData));
                        // Every id in list is taken without filtering.
                        foreach (var key in json["list"].AsJEnumerable())
                        {
                            result.Add(key["orderid"].ToString());
                        }

                        // With no groupOrderId, every groupon id is returned as well, with no time
                        // filter.
                        if (string.IsNullOrWhiteSpace(groupOrderId))
                        {
                            foreach (var key in json["groupon_list"].AsJEnumerable())
                            {
                                result.Add(key["orderid"].ToString());
                            }

                            return result;
                        }

                        int time = 0;
                        // An addTime that is not an integer leaves time at 0, so every groupon
                        // entry after the match passes the time test.
                        int.TryParse(addTime, out time);
                        List<string> listOrderId = new List<string>();
                        List<int> listAddTime = new List<int>();
                        foreach (var key in json["groupon_list"].AsJEnumerable())
                        {
                            listOrderId.Add(key["orderid"].ToString());
                            int addTimeItem = 0;
                            // An item whose addtime cannot be parsed gets 0, which fails the time
                            // test unless time is also 0.
                            int.TryParse(key["addtime"].ToString(), out addTimeItem);
                            listAddTime.Add(addTimeItem);
                        }

                        // Only entries after the first match of groupOrderId can be added, and
                        // only when their addtime is at least time. Example: ids A, B, C, D with
                        // addtimes 100, 90, 120, 80, groupOrderId B and addTime "100" add only C,
                        // because A precedes the match and D is too early. If groupOrderId never
                        // appears, no groupon id is added.
                        bool isStart = false;
                        for (int i = 0; i < listOrderId.Count; i++)
                        {
                            // A later entry equal to groupOrderId is skipped as well, since this
                            // comparison runs before the time test.
                            if (listOrderId[i] == groupOrderId)
                            {
                                isStart = true;
                                continue;
                            }

                            if (isStart && listAddTime[i] >= time)
                            {
                                result.Add(listOrderId[i]);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Returns the ids gathered before the failure, so the list may hold ids
                        // from list but none from groupon_list.
                        LogUtil.ErrorLog("SyncPrintNewOrder error", ex);
                        return result;
                    }
                }
                else
                {
                    LogUtil.BehaviorLog(string.Format("SyncPrintNewOrder response return empty {0}", jsonData));
                }

            }
            else
            {
                LogUtil.BehaviorLog(string.Format("SyncPrintNewOrder response return false"));
            }

            return result;
        }

        /// <summary>
        /// 同步订单完成
        /// </summary>
        /// <param name="addTime">addTime</param>
        /// <param name="orderId">orderId</param>
        /// <param name="groupOrderId">未打印组合订单</param>
        /// <returns>订单id: key</returns>
        public List<string> SyncPrintSuccessOrder(string addTime, string orderId, string groupOrderId)
        {
            // Follows the same steps as SyncPrintNewOrder, differing only in the repository call
            // and the log texts.
            List<string> result = new List<string>();

            // The trailing 0 is fixed here too, and groupOrderId again only filters groupon_list
            // locally.
            var responseModel = this._onlineOrderRepository.SyncPrintSuccessOrder(
                          GlobalCacheService.Instance.ProgramConfig.LfKey,
                          GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                          addTime,
                          orderId,
                          0);

            if (responseModel.Result == RepositoryCode.Success && responseModel.Status == 1)
            {
                var jsonData = responseModel.Data.ToString();
                if (!string.IsNullOrWhiteSpace(jsonData))
                {
                    try
                    {
                        JObject json = JObject.Parse(jsonData);
                        LogUtil.BehaviorLog(string.Format("SyncPrintSuccessOrder json is {0}", jsonData));
                        foreach (var key in json["list"].AsJEnumerable())
                        {
                            result.Add(key["orderid"].ToString());
                        }

                        if (string.IsNullOrWhiteSpace(groupOrderId))
                        {
                            foreach (var key in json["groupon_list"].AsJEnumerable())
                            {
                                result.Add(key["orderid"].ToString());
                            }

                            return result;
                        }

                        int time = 0;
                        // The same cut-off rules apply: a non-numeric addTime gives 0, and only
                        // groupon entries after groupOrderId with an addtime at or above it are
                        // added.
                        int.TryParse(addTime, out time);
                        List<string> listOrderId = new List<string>();
                        List<int> listAddTime = new List<int>();
                        foreach (var key in json["groupon_list"].AsJEnumerable())
                        {
                            listOrderId.Add(key["orderid"].ToString());
                            int addTimeItem = 0;
                            int.TryParse(key["addtime"].ToString(), out addTimeItem);
                            listAddTime.Add(addTimeItem);
                        }

                        bool isStart = false;
                        for (int i = 0; i < listOrderId.Count; i++)
                        {
                            if (listOrderId[i] == groupOrderId)
                            {
                                isStart = true;
                                continue;
                            }

                            if (isStart && listAddTime[i] >= time)
                            {
                                result.Add(listOrderId[i]);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Ids collected before a parse failure are returned here as well.
                        LogUtil.ErrorLog("SyncPrintSuccessOrder error", ex);
                        return result;
                    }
                }
                else
                {
                    LogUtil.BehaviorLog(string.Format("SyncPrintSuccessOrder response return empty {0}", jsonData));
                }
            }
            else
            {
                LogUtil.BehaviorLog(string.Format("SyncPrintSuccessOrder response return false"));
            }

            return result;
        }

        #endregion

        /// <summary>
        /// 获取支付方式
        /// </summary>
        /// <param name="status">status</param>
        /// <returns>获取支付方式</returns> 
        private string GetPayStatus(int? status)
        {
            // Null and 0 both give the unpaid label; any other value, including a negative one,
            // counts as paid.
            if (status.HasValue)
            {
                if (status != 0)
                {
                    return "已支付";
                }
            }

            return "未支付";
        }

        /// <summary>
        /// 获取订单状态
        /// </summary>
        /// <param name="orderStatus">订单状态</param>
        /// <returns>订单状态</returns> 
        private string GetOrderStatus(int? orderStatus)
        {
            var result = string.Empty;
            if (!orderStatus.HasValue)
            {
                return string.Empty;
            }

            // Codes 0 to 5 have labels; any other value returns empty text, the same as null.
            switch (orderStatus)
            {
                case 0:
                    result = "待确认";
                    break;

                case 1:
                    result = "已确认";
                    break;

                case 2:
                    result = "已取消";
                    break;

                case 3:
                    result = "已过期";
                    break;
                case 4:
                    result = "已结账";
                    break;

                case 5:
                    result = "已退款";
                    break;
            }

            return result;
        }

        /// <summary>
        /// 获取订单状态
        /// </summary>
        /// <param name="orderStatus">订单状态</param>
        /// <returns>订单状态</returns> 
        public static string GetHotelOrderStatus(int? orderStatus)
        {
            string result = string.Empty;
            if (!orderStatus.HasValue)
            {
                return string.Empty;
            }

            // Hotel codes use their own table. Codes 1 to 3 share labels with GetOrderStatus,
            // codes 0, 4 and 5 name different states, and 6 exists only here; other values give
            // empty text.
            switch (orderStatus)
            {
                case 0:
                    result = "空置";
                    break;
                case 1:
                    result = "已确认";
                    break;
                case 2:
                    result = "已取消";
                    break;
                case 3:
                    result = "已过期";
                    break;
                case 4:
                    result = "用户入住";
                    break;
                case 5:
                    result = "付款成功";
                    break;
                case 6:
                    result = "到期离店";
                    break;
            }

            return result;
        }

        /// <summary>
        /// 转换时间
        /// </summary>
        /// <param name="sender">次数</param>
        /// <returns>2014年7月10日13点30分</returns>
        private string ConvertTimeToString(object sender)
        {
            // Non-blank input must be an integer within int range, because int.Parse throws
            // FormatException or OverflowException otherwise. The number is then passed to
            // UnixTimeUtil.UnixTimeToDateTime, and its text is returned.
            return (sender == null || string.IsNullOrWhiteSpace(sender.ToString())) ? string.Empty : UnixTimeUtil.UnixTimeToDateTime(int.Parse(sender.ToString()));
        }
    }
}
