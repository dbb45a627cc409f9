/*
 * Turns remote online-order operations into ResultModel results and prints order receipts on
 * locally configured printers. The list, detail, status and deliverer methods each pass the LfKey
 * and LfSecretKey from GlobalCacheService's program config to the order repository and map its
 * response the same way: a null response or a non-Success repository result becomes Fail, a Status
 * other than 1 becomes Success with the server's Info, and a null deserialization becomes Error.
 * PrintVoucher checks OnlineOrderPrintConfig, then calls PrintOrderInfo once per enabled printer
 * role, pausing two seconds between jobs. PrintOrderInfo builds content per order type and prints
 * it through a PrintUtil sized by paper width.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.BarCode;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Text;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 网络订单服务
    /// </summary>
    public partial class OnlineOrderService : IOnlineOrderService, IService, IOnlineOrderClientService
    {
        #region 变量

        /// <summary>
        /// Target of every remote call in the order region. Each call reads the credentials from
        /// GlobalCacheService at call time, so the values current in the cache are the ones sent.
        /// </summary>
        private readonly IOnlineOrderRepository _onlineOrderRepository;
        private readonly IOnlineOrderClientRepository _onlineOrderClientRepository;

        private Page _page = new Page { CurrentPage = 1, PageSize = 100000 };
       
        #endregion

        #region 构造方法
        /// <summary>
        /// Both repositories are stored as given, with no null checks. A null order repository
        /// shows up only when a method first calls it.
        /// </summary>
        public OnlineOrderService(IOnlineOrderRepository onlineOrderRepository, IOnlineOrderClientRepository onlineOrderWaterRepository)
        {
            this._onlineOrderRepository = onlineOrderRepository;
            this._onlineOrderClientRepository = onlineOrderWaterRepository;
        }
        #endregion

        #region 订单获取

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="orderType">订单类型</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="page"></param>
        /// <returns></returns>
        public ResultModel<OnlineOrderInfo> GetOrderList(OnlineOrderTypeEnum orderType, string startTime, string endTime,Page page)
        {

            // Besides the credentials and filters, the caller's page is forwarded for paging, and
            // the two trailing empty strings are passed as they are.
            var responseModel = _onlineOrderRepository.GetOrderList(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey, orderType, startTime, endTime, page,"","");
            // A null response is reported as Fail with a retry message, not thrown as an
            // exception.
            if (responseModel == null)
            {
                return new ResultModel<OnlineOrderInfo>()
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取信息列表，请再次获取！"
                };
            }

            //仓储层操作失败
            if (responseModel.Result != RepositoryCode.Success)
            {
                return new ResultModel<OnlineOrderInfo>()
                {
                    Result = ResultCode.Fail,
                    Message = responseModel.Info
                };
            }

            //业务失败
            if (responseModel.Status != 1)
            {
                // A Status other than 1 is still returned as Success, with Info as Message and
                // Data left null. Callers must check Data or Message, not only Result, to tell a
                // server-side rejection from a real answer.
                return new ResultModel<OnlineOrderInfo>()
                {
                    Result = ResultCode.Success,
                    Message = responseModel.Info
                };
            }

            // Data holds JSON text. A null from the deserializer is reported as Error, which keeps
            // it apart from the Fail used for missing responses and repository failures.
            var ordeInfo= Common.JsonHelper.Deserialize<OnlineOrderInfo>(responseModel.Data);
            if (ordeInfo==null)
            {
                return new ResultModel<OnlineOrderInfo>()
                {
                    Result = ResultCode.Error,
                    Message = "无法获取信息列表，请再次获取！"
                };
            }

            // Writes the server's Count into the caller's Page, so the same object carries the
            // total back to the pager. It is written only on the success path; every earlier
            // return leaves DataCount untouched.
            page.DataCount = ordeInfo.Count;

            return new ResultModel<OnlineOrderInfo>()
            {
                Result = ResultCode.Success,
                Data = ordeInfo
            };
        }

        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="orderType">订单类型</param>
        /// <param name="orderId">订单id</param>
        /// <returns></returns>
        public ResultModel<OnlineOrderItem> GetOrderDetail(OnlineOrderTypeEnum orderType, string orderId)
        {
            // Uses the same response mapping as GetOrderList but without paging: one order,
            // identified by orderId within orderType.
            var responseModel = _onlineOrderRepository.GetOrderDetail(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey, orderType, orderId);
            if (responseModel == null)
            {
                return new ResultModel<OnlineOrderItem>()
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取信息，请再次获取！"
                };
            }

            //仓储层操作失败
            if (responseModel.Result != RepositoryCode.Success)
            {
                return new ResultModel<OnlineOrderItem>()
                {
                    Result = ResultCode.Fail,
                    Message = responseModel.Info
                };
            }

            //业务失败
            if (responseModel.Status != 1)
            {
                return new ResultModel<OnlineOrderItem>()
                {
                    Result = ResultCode.Success,
                    Message = responseModel.Info
                };
            }

            // The payload is a single order. A null result becomes Error, just as with the list.
            var ordeInfo = Common.JsonHelper.Deserialize<OnlineOrderItem>(responseModel.Data);
            if (ordeInfo == null)
            {
                return new ResultModel<OnlineOrderItem>()
                {
                    Result = ResultCode.Error,
                    Message = "无法获取信息，请再次获取！"
                };
            }

            

            return new ResultModel<OnlineOrderItem>()
            {
                Result = ResultCode.Success,
                Data = ordeInfo
            };
        }

        /// <summary>
        /// 修改订单状态
        /// </summary>
        /// <param name="orderType"></param>
        /// <param name="orderId"></param>
        /// <param name="tableId">桌位id</param>
        /// <param name="paid"></param>
        /// <param name="sent"></param>
        /// <param name="logistics"></param>
        /// <param name="logisticsId"></param>
        /// <param name="dinStatus">状态值0:默认;1=接受;-1=拒绝;3=发货;4=完成;5=取消;-10=删除</param>
        /// <param name="shipcompany">物流公司</param>
        /// <param name="trackno">运单号</param>
        /// <returns></returns>
        public ResultModel<string> UpdateOrderStatus(OnlineOrderTypeEnum orderType, string orderId,int tableId,int dinStatus,int paid,int sent,string logistics,string logisticsId,int shipcompany=0,string trackno="")
        {

            // Every status field is forwarded unchanged. When the caller omits shipcompany and
            // trackno, their defaults of 0 and an empty string are sent as well.
            var responseModel = _onlineOrderRepository.UpdateOrderStatus(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey, orderType, orderId, tableId, dinStatus, paid, sent, logistics, logisticsId,shipcompany,trackno);
            if (responseModel == null)
            {
                return new ResultModel<string>()
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取信息，请再次获取！"
                };
            }

            //仓储层操作失败
            if (responseModel.Result != RepositoryCode.Success)
            {
                return new ResultModel<string>()
                {
                    Result = ResultCode.Fail,
                    Message = responseModel.Info
                };
            }

            //业务失败
            if (responseModel.Status != 1)
            {
                return new ResultModel<string>()
                {
                    Result = ResultCode.Success,
                    Message = responseModel.Info
                };
            }


            // No payload is returned: the response's Data is never read for a status update.
            return new ResultModel<string>()
            {
                Result = ResultCode.Success
            };
        }

        /// <summary>
        /// 添加配送员
        /// </summary>
        /// <param name="orderType"></param>
        /// <param name="dname">配送员名字</param>
        /// <param name="dtel">配送员电话</param>
        /// <returns></returns>
        public ResultModel<string> AddDeliver(OnlineOrderTypeEnum orderType,string dname,string dtel)
        {

            // dname and dtel are sent exactly as given; nothing in this method validates them.
            var responseModel = _onlineOrderRepository.AddDeliver(GlobalCacheService.Instance.ProgramConfig.LfKey, GlobalCacheService.Instance.ProgramConfig.LfSecretKey, orderType,dname,dtel);
            if (responseModel == null)
            {
                return new ResultModel<string>()
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取信息，请再次获取！"
                };
            }

            //仓储层操作失败
            if (responseModel.Result != RepositoryCode.Success)
            {
                return new ResultModel<string>()
                {
                    Result = ResultCode.Fail,
                    Message = responseModel.Info
                };
            }

            //业务失败
            if (responseModel.Status != 1)
            {
                return new ResultModel<string>()
                {
                    Result = ResultCode.Success,
                    Message = responseModel.Info
                };
            }


            // As with status updates, responseModel.Data is ignored and success carries no Data.
            return new ResultModel<string>()
            {
                Result = ResultCode.Success
            };
        }

        #endregion

        #region 打印

        /// <summary>
        /// Returns Fail only for a null orderItem. Every other path ends as Success, including
        /// disabled printing, printing nothing and a printer exception; only Message tells these
        /// apart. All printing, including the pauses, runs synchronously on the calling thread.
        /// </summary>
        public ResultModel<string> PrintVoucher(OnlineOrderItem orderItem, OnlineOrderTypeEnum orderType)
        {
            var result = new ResultModel<string>();
            if (orderItem == null)
            {
                result.Result = ResultCode.Fail;
                result.Message = "打印数据为空";
                return result;
            }

            //判断有没有打印对象
            bool isHasPrint = true;
            // Runs as a gate before any printing. A category counts as switched off only when all
            // three of its printer names are empty or equal to the 关闭打印功能 sentinel; the Is* role
            // flags are not checked here. Order types not listed keep isHasPrint true and pass the
            // gate.
            switch (orderType)
            {
                //餐饮订单
                case OnlineOrderTypeEnum.Food:
                case OnlineOrderTypeEnum.Waimai:
                case OnlineOrderTypeEnum.Book:
                    {
                        if ((GlobalCacheService.Instance.OnlineOrderPrintConfig.FoodShopPrintName == "关闭打印功能"
                            || string.IsNullOrEmpty(GlobalCacheService.Instance.OnlineOrderPrintConfig.FoodShopPrintName)) &&
                            (GlobalCacheService.Instance.OnlineOrderPrintConfig.FoodCustomerPrintName == "关闭打印功能"
                            || string.IsNullOrEmpty(GlobalCacheService.Instance.OnlineOrderPrintConfig.FoodCustomerPrintName)) &&
                            (GlobalCacheService.Instance.OnlineOrderPrintConfig.FoodKitchenPrintName == "关闭打印功能"
                            || string.IsNullOrEmpty(GlobalCacheService.Instance.OnlineOrderPrintConfig.FoodKitchenPrintName)))
                        {
                            isHasPrint = false;
                        }
                        break;
                    }
                case OnlineOrderTypeEnum.Retail:
                case OnlineOrderTypeEnum.Shop:
                case OnlineOrderTypeEnum.Storepro:
                case OnlineOrderTypeEnum.Groupon:
                    {
                        if ((GlobalCacheService.Instance.OnlineOrderPrintConfig.ECommerceShopPrintName == "关闭打印功能"
                            || string.IsNullOrEmpty(GlobalCacheService.Instance.OnlineOrderPrintConfig.ECommerceShopPrintName)) &&
                            (GlobalCacheService.Instance.OnlineOrderPrintConfig.ECommerceCustomerPrintName == "关闭打印功能"
                            || string.IsNullOrEmpty(GlobalCacheService.Instance.OnlineOrderPrintConfig.ECommerceCustomerPrintName)) &&
                            (GlobalCacheService.Instance.OnlineOrderPrintConfig.ECommerceMallPrintName == "关闭打印功能"
                            || string.IsNullOrEmpty(GlobalCacheService.Instance.OnlineOrderPrintConfig.ECommerceMallPrintName)))
                        {
                            isHasPrint = false;
                        }
                        break;
                    }
                case OnlineOrderTypeEnum.Hotel:
                    {
                        if ((GlobalCacheService.Instance.OnlineOrderPrintConfig.HotelShopPrintName == "关闭打印功能"
                           || string.IsNullOrEmpty(GlobalCacheService.Instance.OnlineOrderPrintConfig.HotelShopPrintName)) &&
                           (GlobalCacheService.Instance.OnlineOrderPrintConfig.HotelCustomerPrintName == "关闭打印功能"
                           || string.IsNullOrEmpty(GlobalCacheService.Instance.OnlineOrderPrintConfig.HotelCustomerPrintName)) &&
                           (GlobalCacheService.Instance.OnlineOrderPrintConfig.HotelHotelPrintName == "关闭打印功能"
                           || string.IsNullOrEmpty(GlobalCacheService.Instance.OnlineOrderPrintConfig.HotelHotelPrintName)))
                        {
                            isHasPrint = false;
                        }
                        break;
                    }

                default:
                    {
                        break;
                    }
            }
            //关闭打印功能
            if (!isHasPrint)
            {
                result.Result = ResultCode.Success;
                result.Message = "打印功能被关闭,请开启动打印功能";
                return result;
            }

            try
            {
                // Records whether an earlier role already printed during this call, so the
                // two-second pause runs only between consecutive jobs and never before the first.
                bool isPrint = false;
                switch (orderType)
                {
                    //餐饮订单
                    case OnlineOrderTypeEnum.Food:
                    case OnlineOrderTypeEnum.Waimai:
                    case OnlineOrderTypeEnum.Book:
                        {
                            // A role prints only when its flag is on and its printer name is
                            // neither empty nor the sentinel. For example, with shop and kitchen
                            // enabled and customer off, the result is a shop print, one 2-second
                            // pause, then a kitchen print.
                            if (GlobalCacheService.Instance.OnlineOrderPrintConfig.IsShoper &&
                                GlobalCacheService.Instance.OnlineOrderPrintConfig.FoodShopPrintName != "关闭打印功能" &&
                                !string.IsNullOrEmpty(GlobalCacheService.Instance.OnlineOrderPrintConfig.FoodShopPrintName))
                            {
                                PrintOrderInfo(GlobalCacheService.Instance.OnlineOrderPrintConfig.FoodShopPrintName, PrintTypeEnum.Shop, orderItem, orderType);
                                isPrint = true;
                            }
                            if (GlobalCacheService.Instance.OnlineOrderPrintConfig.IsCustomer &&
                                GlobalCacheService.Instance.OnlineOrderPrintConfig.FoodCustomerPrintName != "关闭打印功能" &&
                                !string.IsNullOrEmpty(GlobalCacheService.Instance.OnlineOrderPrintConfig.FoodCustomerPrintName))
                            {
                                if (isPrint)//如果之前打印过  等待2秒操作
                                {
                                    // Thread.Sleep blocks the calling thread. With all three roles
                                    // enabled, one voucher holds that thread for at least four
                                    // seconds plus the printing time.
                                    System.Threading.Thread.Sleep(2000);
                                }
                                PrintOrderInfo(GlobalCacheService.Instance.OnlineOrderPrintConfig.FoodCustomerPrintName, PrintTypeEnum.Customer, orderItem, orderType);
                                isPrint = true;
                            }
                            if (GlobalCacheService.Instance.OnlineOrderPrintConfig.IsKitchener &&
                                GlobalCacheService.Instance.OnlineOrderPrintConfig.FoodKitchenPrintName != "关闭打印功能" &&
                                !string.IsNullOrEmpty(GlobalCacheService.Instance.OnlineOrderPrintConfig.FoodKitchenPrintName))
                            {
                                if (isPrint)//如果之前打印过  等待2秒操作
                                {
                                    System.Threading.Thread.Sleep(2000);
                                }
                                PrintOrderInfo(GlobalCacheService.Instance.OnlineOrderPrintConfig.FoodKitchenPrintName, PrintTypeEnum.Kitchen, orderItem, orderType);
                                isPrint = true;
                            }

                            break;
                        }
                    // The four e-commerce order types share one set of flags and printer names,
                    // and the third role prints with PrintTypeEnum.Mall.
                    case OnlineOrderTypeEnum.Retail:
                    case OnlineOrderTypeEnum.Shop:
                    case OnlineOrderTypeEnum.Storepro:
                    case OnlineOrderTypeEnum.Groupon:
                        {
                            if (GlobalCacheService.Instance.OnlineOrderPrintConfig.IsShoperShop &&
                                GlobalCacheService.Instance.OnlineOrderPrintConfig.ECommerceShopPrintName != "关闭打印功能" &&
                                !string.IsNullOrEmpty(GlobalCacheService.Instance.OnlineOrderPrintConfig.ECommerceShopPrintName))
                            {
                                PrintOrderInfo(GlobalCacheService.Instance.OnlineOrderPrintConfig.ECommerceShopPrintName, PrintTypeEnum.Shop, orderItem, orderType);
                                isPrint = true;
                            }
                            if (GlobalCacheService.Instance.OnlineOrderPrintConfig.IsCustomerShop &&
                                GlobalCacheService.Instance.OnlineOrderPrintConfig.ECommerceCustomerPrintName != "关闭打印功能" &&
                                !string.IsNullOrEmpty(GlobalCacheService.Instance.OnlineOrderPrintConfig.ECommerceCustomerPrintName))
                            {
                                if (isPrint)//如果之前打印过  等待2秒操作
                                {
                                    System.Threading.Thread.Sleep(2000);
                                }
                                PrintOrderInfo(GlobalCacheService.Instance.OnlineOrderPrintConfig.ECommerceCustomerPrintName, PrintTypeEnum.Customer, orderItem, orderType);
                                isPrint = true;
                            }
                            if (GlobalCacheService.Instance.OnlineOrderPrintConfig.IsMallerShop &&
                                GlobalCacheService.Instance.OnlineOrderPrintConfig.ECommerceMallPrintName != "关闭打印功能" &&
                                !string.IsNullOrEmpty(GlobalCacheService.Instance.OnlineOrderPrintConfig.ECommerceMallPrintName))
                            {
                                if (isPrint)//如果之前打印过  等待2秒操作
                                {
                                    System.Threading.Thread.Sleep(2000);
                                }
                                PrintOrderInfo(GlobalCacheService.Instance.OnlineOrderPrintConfig.ECommerceMallPrintName, PrintTypeEnum.Mall, orderItem, orderType);
                                isPrint = true;
                            }
                            break;
                        }
                    // Hotel orders have their own flags and printer names, and the third role
                    // prints with PrintTypeEnum.Hotel.
                    case OnlineOrderTypeEnum.Hotel:
                        {
                            if (GlobalCacheService.Instance.OnlineOrderPrintConfig.IsShoperHotel &&
                                GlobalCacheService.Instance.OnlineOrderPrintConfig.HotelShopPrintName != "关闭打印功能" &&
                                !string.IsNullOrEmpty(GlobalCacheService.Instance.OnlineOrderPrintConfig.HotelShopPrintName))
                            {
                                PrintOrderInfo(GlobalCacheService.Instance.OnlineOrderPrintConfig.HotelShopPrintName, PrintTypeEnum.Shop, orderItem, orderType);
                                isPrint = true;
                            }
                            if (GlobalCacheService.Instance.OnlineOrderPrintConfig.IsCustomerHotel &&
                                GlobalCacheService.Instance.OnlineOrderPrintConfig.HotelCustomerPrintName != "关闭打印功能" &&
                                !string.IsNullOrEmpty(GlobalCacheService.Instance.OnlineOrderPrintConfig.HotelCustomerPrintName))
                            {
                                if (isPrint)//如果之前打印过  等待2秒操作
                                {
                                    System.Threading.Thread.Sleep(2000);
                                }
                                PrintOrderInfo(GlobalCacheService.Instance.OnlineOrderPrintConfig.HotelCustomerPrintName, PrintTypeEnum.Customer, orderItem, orderType);
                                isPrint = true;
                            }
                            if (GlobalCacheService.Instance.OnlineOrderPrintConfig.IsHotel &&
                                GlobalCacheService.Instance.OnlineOrderPrintConfig.HotelHotelPrintName != "关闭打印功能" &&
                                !string.IsNullOrEmpty(GlobalCacheService.Instance.OnlineOrderPrintConfig.HotelHotelPrintName))
                            {
                                if (isPrint)//如果之前打印过  等待2秒操作
                                {
                                    System.Threading.Thread.Sleep(2000);
                                }
                                PrintOrderInfo(GlobalCacheService.Instance.OnlineOrderPrintConfig.HotelHotelPrintName, PrintTypeEnum.Hotel, orderItem, orderType);
                                isPrint = true;
                            }
                            break;
                        }

                    // Any other order type that got past the gate prints nothing here, yet the
                    // call still ends as Success with no message.
                    default:
                        {
                            break;
                        }
                }

                result.Result = ResultCode.Success;
            }
            catch (Exception ex)
            {
                // An exception from any printer skips the remaining roles for this voucher. It is
                // logged and returned as Success with a printer warning, so a caller that checks
                // only Result will not see the failure.
                LogUtil.BehaviorLog($"打印失败,请检查您的打印机", ex);
                result.Result = ResultCode.Success;
                result.Message = $"打印失败,请检查您的打印机";
            }
            return result;
        }

        /// <summary>
        /// 打印小票
        /// </summary>
        /// <param name="printName">打印机名称</param>
        /// <param name="printType">打印类型</param>
        /// <param name="orderItem">订单详情</param>
        /// <param name="orderType">订单来源</param>
        private void PrintOrderInfo(string printName, PrintTypeEnum printType, OnlineOrderItem orderItem, OnlineOrderTypeEnum orderType)
        {
            // The config is read once and the same object is passed to whichever builder runs,
            // together with its IsPrintNullLine value.
            var printConfig = GlobalCacheService.Instance.OnlineOrderPrintConfig;
            bool isPrintNullLine = printConfig.IsPrintNullLine;
            List<ContentProperty> printSource = new List<ContentProperty>();
            // Each order type has its own content builder. Food, Waimai and Book share printer
            // settings in PrintVoucher but use separate builders here. An unlisted type leaves
            // printSource empty.
            switch (orderType)
            {
                case OnlineOrderTypeEnum.Food:
                    {
                        printSource = CreatePrintFoodSource(orderItem, printType, printConfig, isPrintNullLine);
                        break;
                    }
                case OnlineOrderTypeEnum.Waimai:
                    {
                        printSource = CreatePrintWaimaiSource(orderItem, printType, printConfig, isPrintNullLine);
                        break;
                    }
                case OnlineOrderTypeEnum.Book:
                    {
                        printSource = CreatePrintBookSource(orderItem, printType, printConfig, isPrintNullLine);
                        break;
                    }
                case OnlineOrderTypeEnum.Retail:
                    {
                        printSource = CreatePrintRetailSource(orderItem, printType, printConfig, isPrintNullLine);
                        break;
                    }

                case OnlineOrderTypeEnum.Hotel:
                    {
                        printSource = CreatePrintHotelSource(orderItem, printType, printConfig, isPrintNullLine);
                        break;
                    }
                case OnlineOrderTypeEnum.Shop:
                    {
                        printSource = CreatePrintShopSource(orderItem, printType, printConfig, isPrintNullLine);
                        break;
                    }
                case OnlineOrderTypeEnum.Groupon:
                    {
                        printSource = CreatePrintGrouponSource(orderItem, printType, printConfig, isPrintNullLine);
                        break;
                    }
                case OnlineOrderTypeEnum.Storepro:
                    {
                        printSource = CreatePrintStoreShopSource(orderItem, printType, printConfig, isPrintNullLine);
                        break;
                    }

                default:
                    {
                        break;
                    }
            }

            // Only a PaperWidth of exactly "80" or "58" creates a PrintUtil, with constructor
            // argument 348 or 252 and the matching PrinterSize. There is no trimming or parsing,
            // so the config must hold one of these two strings for Print to be reached on a set
            // helper.
            PrintUtil pt = null;
            if (GlobalCacheService.Instance.OnlineOrderPrintConfig.PaperWidth == "80")
            {
                pt = new PrintUtil(348);
                pt.PaperSizeEnum = PrinterSize.Width80mm;
            }
            if (GlobalCacheService.Instance.OnlineOrderPrintConfig.PaperWidth == "58")
            {
                pt = new PrintUtil(252);
                pt.PaperSizeEnum = PrinterSize.Width58mm;
            }

            // An empty content list, for example from an unlisted order type, sends no job to the
            // printer.
            if (printSource.Count > 0)
            {
                pt.Print(printName, printSource.ToArray());
            }
        }

        /// <summary>
        /// 获取条码
        /// </summary>
        /// <param name="content">打印内容</param>
        /// <param name="printConfig">打印配置</param>
        /// <returns></returns>
        private Image GetBarCode(string content = "", OnlineOrderPrintConfig printConfig = null)
        {
            // Without a config there are no dimensions to use, so null is returned instead of an
            // image, and callers must allow for a null Image.
            if (printConfig == null)
            {
                return null;
            }
            // The barcode's width, height and whether the digits are shown all come from the print
            // config; the font is fixed at 宋体 9 pt.
            Image img = BarcodeUtils.GenderCode(printConfig.IsShowNum, new Font("宋体", 9, FontStyle.Regular), content, printConfig.Width, printConfig.Height);

            return img;
        }

        /// <summary>
        /// 是否数字
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private bool IsNum(string content)
        {
            // The pattern is unanchored, so Match succeeds if any character of content is an ASCII
            // letter, a digit or one of , . ; : ( ) ' ! +. For example "a汉" gives true and "汉字"
            // gives false. A new Regex is built on every call.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("[a-z0-9A-Z\\,\\.\\;\\:\\(\\)\\'\\!\\+]+");

            System.Text.RegularExpressions.Match m = r.Match(content);

            return m.Success;
        }

        /// <summary>
        /// 在字符串中插入空字符
        /// </summary>
        /// <param name="len"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        private string AddDataEmptySplit(int len = 22, string content = "")
        {
            // Returns only padding and never the content itself: full-width spaces for the gap,
            // then one half-width space for each narrow character in content. The caller places
            // the result next to the content.
            StringBuilder strTemp = new StringBuilder();
            // Encoding.Unicode is UTF-16, so each char counts as 2 bytes, the byte length is twice
            // content.Length, and len is therefore measured in bytes.
            byte[] sourceBytes = System.Text.Encoding.Unicode.GetBytes(content);
            // With len 22 and content "12.5" (8 bytes), (22-8)/2 gives 7 full-width spaces. When
            // content is longer than len the value goes negative and the loop adds nothing.
            int emptyLen = len == sourceBytes.Length ? 0 : (len - sourceBytes.Length) / 2;

            for (int j = 1; j <= emptyLen; j++)
            {
                strTemp.Append("　");
            }
            // Any exception in the narrow-character scan is swallowed, and the padding built up to
            // that point is returned.
            try
            {
                // Continuing the example, all four characters of "12.5" are narrow, so four
                // half-width spaces follow, for 7 full-width plus 4 half-width in total. Content
                // that is only whitespace gets just the full-width part.
                if (!string.IsNullOrWhiteSpace(content.Trim()))
                {
                    for (int i = 0; i < content.Length; i++)
                    {
                        if (content[i].ToString() == "." || IsNum(content[i].ToString(CultureInfo.InvariantCulture)))
                        {
                            strTemp.Append(" ");
                        }
                    }
                }
            }
            catch (Exception) { }

            return strTemp.ToString();
        }

        /// <summary>
        /// 在数字前面添加 全角字符 让打印的数据在一条线上
        /// </summary>
        /// <param name="len"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        private string AddNumberEmptySplit(int len = 28, string content = "")
        {
            // Right-aligns content in len half-width columns, counting each full-width space as
            // two columns and each content char as one.
            string temp = "";
            //选取一半的长度作为空格
            len = len / 2;

            // With len 28 and "12.50": the half is 14, contentCount is 2 and contentOh is 1,
            // giving 11 full-width spaces (22 columns), one half-width space and 5 chars, which
            // fills 28. For "1000", 12 full-width spaces plus 4 chars also reach 28.
            var contentCount = content.Length / 2;
            var contentOh = content.Length % 2;
            //左边空格
            int emptyLen = len - contentCount - contentOh;

            for (int i = 1; i <= emptyLen; i++)
            {
                temp += "　";
            }
            // The half-width space fills the odd column left by odd-length content. Content wider
            // than len gets no full-width padding, but an odd length still receives this space
            // while len is positive.
            if (contentOh != 0 && len > 0)
            {
                temp += " ";
            }
            return temp + content;
        }

        /// <summary>
        /// 是否打印空白行
        /// </summary>
        /// <param name="printConfig"></param>
        /// <param name="printSource"></param>
        private void PrintNullLine(OnlineOrderPrintConfig printConfig, IList<ContentProperty> printSource)
        {
            // Appends filler lines to printSource only when the feature is on and PrintNullNum
            // gives a positive count. An empty PrintNullNum counts as zero, while non-numeric text
            // makes Convert.ToInt32 throw FormatException.
            if (!printConfig.IsPrintNullLine)
            {
                return;
            }
            var count = Convert.ToInt32(string.IsNullOrEmpty(printConfig.PrintNullNum)
                ? "0"
                : printConfig.PrintNullNum);
            if (count <= 0)
            {
                return;
            }
            for (int i = 0; i < count; i++)
            {
                // Each filler line is a single "." in the global print font at 8 pt, black, with a
                // new Font and SolidBrush created for every line.
                printSource.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = ".",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
            }
        }

        #endregion
    }
}
