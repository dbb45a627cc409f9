/*
 * Turns cashier keypad presses into an amount string, fetches the order list, and watches a
 * payment until it settles. ComputeAmount sends each key to a helper that builds the new amount
 * from the current one; no field changes. GetAllOrderList calls the order repository with the
 * configured key and secret and folds its outcome into a ResultModel. ValidateOrderStatus and
 * ValidatePreOrderStatus set the shared _validateOrderStatusSymbol flag and start a background
 * task. The task queries the order about once a second and reports paid, timed out or cancelled to
 * the window given by the handle.
 */
using System;
using System.Threading;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;

namespace MelreRo.FenneVex.Application
{
    
    
      public partial class CashService : ICashService, ICashWaterService, IService
    {

        private IOrderWaterRepository _orderWaterRepository;
        private IOrderRepository _orderRepository;
        private IWinformNotifyService _winformNotifyService;

        private IUserService _userService;



        //验证订单是否卡单
        private bool _validateOrderStatusSymbol = false;

        public CashService(IOrderWaterRepository orderWaterRepository, IOrderRepository orderRepository, IWinformNotifyService winformNotifyService)
        {
            this._orderWaterRepository = orderWaterRepository;
            this._orderRepository = orderRepository;
            this._winformNotifyService = winformNotifyService;
            // The user service is built here, not passed in like the other dependencies.
            _userService = new UserService(new UserRepository(new CommonResultRepository()));
        }

        public string ComputeAmount(string currentAmount, ComputeSignEnum tag, string value,string type="")
        {


            switch (tag)
            {
                case ComputeSignEnum.Number:
                    // With an empty type the digit goes through InputNumber's limits; with any
                    // other type it is appended with no limit, and an empty amount becomes just
                    // the digit.
                    if (string.IsNullOrEmpty(type))
                    {
                        return InputNumber(currentAmount, value);
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(currentAmount))
                        {
                            return value;
                        }
                        else
                        {
                            return string.Format("{0}{1}",currentAmount,value);
                        }
                    }
                    
                case ComputeSignEnum.Dot:
                    return InputDot(currentAmount);
                   
                case ComputeSignEnum.Reset:
                    return InputReset();
                  
                case ComputeSignEnum.Enter:
                    return InputEnter(currentAmount);
                     
                case ComputeSignEnum.Backspace:
                    return InputBackspace(currentAmount);

                default:
                    return currentAmount;
            }



        }

        /// <summary>
        /// Appends a digit but keeps at most 9 integer digits and 2 decimals; currentAmount must
        /// not be null. Examples: "0"+"5" gives "5", "12.3"+"4" gives "12.34", and "12.34"+"5"
        /// stays "12.34".
        /// </summary>
        protected string InputNumber(string currentAmount, string value)
        {

            
              if (currentAmount == "0")//如果需要输入一格0   amount001这种格式会报错  规避方式，不允许此类现象
                    return value;



            int dotIndex = currentAmount.IndexOf('.');

            // A 9-character amount without a dot, such as "123456789", is already full.
            if (dotIndex == -1 && currentAmount.Length >= 9) //整数部分长度比上限9位多1  则无效
            {
                return currentAmount;
            }

            // For "12.34", dotIndex is 2 and the length is 5, so 5-2=3 means two decimals are
            // already present.
            if (dotIndex != -1 && currentAmount.Length - dotIndex >= 3) //小数点后有两位  则无效
            {
                return currentAmount;
            }


            return string.Format("{0}{1}", currentAmount, value);
        }

        protected string InputDot(string currentAmount)
        {

            // Only the first dot is added: "12" gives "12." and "12." stays "12.", while "" gives
            // ".".
            if (currentAmount.IndexOf('.') == -1)
                return string.Format("{0}.", currentAmount);

            return currentAmount;

        }


        private string InputBackspace(string currentAmount)
        {

            // Removing the last character of "5" gives "", not "0".
            if (currentAmount.Length > 0)
            {
                return currentAmount.Substring(0, currentAmount.Length - 1);
            }

            return currentAmount;
        }

        protected string InputReset()
        {
            return "0";
        }

        /// <summary>
        /// Normalizes the amount on Enter. "0", "0.0" and "0.00" all give "0", a trailing dot is
        /// dropped ("12." gives "12", "0." gives "0"), and "12.5" is returned unchanged.
        /// </summary>
        protected string InputEnter(string currentAmount)
        {
            if (currentAmount != "0" && currentAmount != "0.0" && currentAmount != "0.00")
            {

                int dotIndex = currentAmount.IndexOf('.');

                //没有小数点 无影响
                if (dotIndex == -1)
                {
                    return currentAmount;
                }

                //小数点是最后一位  忽略小数点
                if (dotIndex + 1 == currentAmount.Length)
                {

                    return currentAmount.Substring(0, dotIndex);
                }

                return currentAmount;
            }


            return "0";
        }


        ///获取当前应用程序的所有订单
        public ResultModel<OrderInfo> GetAllOrderList(Page page, string startTime, string endTime)
        {



            // The filter argument is always an empty string and the pay type is always WeiXinPay;
            // the times are passed on as given.
            var repoResult = _orderRepository.GetAllOrderList(GlobalCacheService.Instance.ProgramConfig.Key,
                GlobalCacheService.Instance.ProgramConfig.SecretKey, page, startTime, endTime,"",PayTypeEnum.WeiXinPay);

            
            // A failed repository call is reported as Fail. A call that succeeds but carries a
            // non-success Status is reported as Error. Both keep the repository's Info text.
            if (repoResult.Result != RepositoryCode.Success)
            {
                return new ResultModel<OrderInfo>
                {
                    Result = ResultCode.Fail,
                    Message = repoResult.Info,
                };
            }

            if(repoResult.Status!=(int)ResultCode.Success)
            {
                return new ResultModel<OrderInfo>
                {
                    Result = ResultCode.Error,
                    Message = repoResult.Info,
                };
            }


            
            var orderInfo = JsonHelper.Deserialize<OrderInfo>(repoResult.Data);


            // An empty or unparsable payload is reported as Fail with a fixed retry message, so
            // callers never get Success with null Data.
            if (orderInfo == null)//说明返回值为空
            {
                return new ResultModel<OrderInfo>
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取订单列表，请再次获取！",
                };
            }


            return new ResultModel<OrderInfo>
            {
                Result = ResultCode.Success,
                Data = orderInfo
            };


           
        }

        /// <summary>
        /// Returns at once; the work runs on a background task, and the outcome arrives only
        /// through the window notifications for the handle.
        /// </summary>
        public void ValidateOrderStatus(string orderId, IntPtr handle, PayTypeEnum payType = PayTypeEnum.WeiXinPay,string payService="")
        {

            _validateOrderStatusSymbol = true;

            //线程任务应用
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // Each pass takes away one count and sleeps 1000 ms, so TimeOut sets the number of
                // polls, about one second apart plus query time. A value of zero or less sends a
                // timeout before any query.
                int minutes = Convert.ToInt32(( GlobalCacheService.Instance.ProgramConfig.TimeOut));
                while (_validateOrderStatusSymbol)
                {
                    if (minutes <= 0)
                    {
                        // Each notification passes 0 for WeiXinPay and 1 for any other pay type.
                        _winformNotifyService.NotifyPayTimeout(handle, payType == PayTypeEnum.WeiXinPay ? 0 : 1);
                        return;
                    }

                    var result = GetOrderStatus(orderId, payType,payService);
                    if (result.Result == ResultCode.Success && result.Data != null)
                    {
                        var orderStatus = result.Data;
                        if (orderStatus != null)
                        {
                            int? payStatus = orderStatus.PayStatus;
                            // Only PayStatus 1 ends the wait as paid. Any other status, a failed
                            // query or null data just goes on to the next poll.
                            if (payStatus != null && (payStatus == 1))    //订单支付成功
                            {
                                // The status is cached before the success notice so the window can
                                // read it when it handles the notice.
                                GlobalCacheService.Instance.TemporaryObject = orderStatus;
                                _winformNotifyService.NotifyPaySuccess(handle, payType == PayTypeEnum.WeiXinPay ? 0 : 1, 0);
                                return;
                            }
                        }
                    }



                    minutes--;
                    //休眠
                    Thread.Sleep(1000);

                }

                // Reached only when the flag was set to false by code outside this method while
                // the loop was running.
                _winformNotifyService.NotifyPayCancel(handle, payType == PayTypeEnum.WeiXinPay ? 0 : 1);
                
            });


        }

        /// <summary>
        /// Works like ValidateOrderStatus but queries through GetPreOrderStatus. It uses the same
        /// flag, so clearing the flag stops either loop.
        /// </summary>
        public void ValidatePreOrderStatus(string orderId, IntPtr handle, PayTypeEnum payType = PayTypeEnum.WeiXinPay, string payService = "")
        {
            _validateOrderStatusSymbol = true;

            //线程任务应用
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                int minutes = Convert.ToInt32((GlobalCacheService.Instance.ProgramConfig.TimeOut));
                while (_validateOrderStatusSymbol)
                {
                    if (minutes <= 0)
                    {
                        _winformNotifyService.NotifyPayTimeout(handle, payType == PayTypeEnum.WeiXinPay ? 0 : 1);
                        return;
                    }

                    var result = GetPreOrderStatus(orderId, payType, payService);
                    if (result.Result == ResultCode.Success && result.Data != null)
                    {
                        var orderStatus = result.Data;
                        if (orderStatus != null)
                        {
                            int? payStatus = orderStatus.PayStatus;
                            // As in ValidateOrderStatus, only PayStatus 1 counts as paid, and the
                            // result is cached before NotifyPaySuccess.
                            if (payStatus != null && (payStatus == 1))    //订单支付成功
                            {
                                GlobalCacheService.Instance.TemporaryObject = orderStatus;
                                _winformNotifyService.NotifyPaySuccess(handle, payType == PayTypeEnum.WeiXinPay ? 0 : 1, 0);
                                return;
                            }
                        }
                    }



                    minutes--;
                    //休眠
                    Thread.Sleep(1000);

                }

                _winformNotifyService.NotifyPayCancel(handle, payType == PayTypeEnum.WeiXinPay ? 0 : 1);

            });
        }
    }
}
