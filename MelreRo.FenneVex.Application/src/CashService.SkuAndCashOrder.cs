/*
 * Fetches a list of coupon SKUs and submits cash orders through the order repository, turning each
 * repository ResponseModel into a ResultModel for callers. Both methods pass the program key and
 * secret read from GlobalCacheService.Instance.ProgramConfig, and CashOrder also sends the current
 * Session.Id, so that shared state must be populated before either call. Responses follow the same
 * pattern: a repository-level failure maps to Error, a Status other than 1 maps to Fail with the
 * server's Info, and Status 1 maps to Success with data parsed from responseModel.Data.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace MelreRo.FenneVex.Application
{
    public partial class CashService : ICashService, ICashWaterService, IService
    {
        /// <summary>
        /// Outcomes are chosen in this order: a null response gives Error, a Result other than
        /// Success gives Error with Info, a Status other than 1 gives Fail with Info, and any
        /// exception while parsing gives Error with a generic retry message.
        /// </summary>
        public ResultModel<List<AliCouponInfo>> GetSkuList()
        {
            ResultModel<List<AliCouponInfo>> resultModel = new ResultModel<List<AliCouponInfo>>();
            ResponseModel responseModel = _orderRepository.GetSkuList(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey);
            if (responseModel != null)
            {
                if (responseModel.Result == RepositoryCode.Success)
                {
                    if (responseModel.Status==1)
                    {
                        try
                        {
                            List<AliCouponInfo> list = new List<AliCouponInfo>();
                            // Data is turned into a string and parsed as a JSON array, so a Data
                            // value that is not an array throws and is caught below as Error.
                            JArray jarr = JArray.Parse(responseModel.Data.ToString());
                            // An empty array skips the loop and still returns Success with an
                            // empty list.
                            if (jarr != null && jarr.Count> 0)
                            {
                                int number = 0;
                                decimal money = 0;
                                AliCouponInfo dto;                                
                                foreach (JToken jt in jarr.Children())
                                {
                                    // A failed TryParse sets the out value to 0, so a non-numeric
                                    // field becomes 0 instead of failing. For example, a
                                    // budget_total of "abc" gives BudgetTotal 0.
                                    number = 0;
                                    money = 0;
                                    dto = new AliCouponInfo();
                                    // If a JSON object lacks a key, the indexer returns null and
                                    // ToString throws, so one missing string field sends the whole
                                    // call to the catch block.
                                    dto.BrandName = jt["brand_name"].ToString();
                                    int.TryParse(jt["budget_total"].ToString(), out number);
                                    dto.BudgetTotal = number;
                                    int.TryParse(jt["end_time"].ToString(), out number);
                                    dto.EndTime = number;
                                    dto.ItemGoodsId = jt["item_goods_id"].ToString();
                                    dto.ItemName = jt["brand_name"].ToString();
                                    decimal.TryParse(jt["item_price"].ToString(), out money);
                                    dto.ItemPrice = money;
                                    decimal.TryParse(jt["min_consume"].ToString(), out money);
                                    dto.MinConsume = money;
                                    // relative_time uses int.Parse rather than TryParse, so a
                                    // non-numeric value throws and discards the entire list,
                                    // unlike the other numeric fields.
                                    dto.RelativeTime = int.Parse(jt["relative_time"].ToString());
                                    dto.SkuName = jt["sku_name"].ToString();
                                    int.TryParse(jt["sku_type"].ToString(), out number);
                                    // The cast does not check the value against the enum, so any
                                    // integer is kept as is, and a parse failure gives (SkuType)0.
                                    dto.SkuType = (SkuType)number;
                                    int.TryParse(jt["start_time"].ToString(), out number);
                                    dto.StartTime = number;
                                    dto.UseInstructions = jt["use_instructions"].ToString();
                                    int.TryParse(jt["user_win_count"].ToString(), out number);
                                    dto.UserWinCount = number;
                                    dto.UserWinFrequen = jt["user_win_frequen"].ToString();
                                    decimal.TryParse(jt["worth_value"].ToString(), out money);
                                    dto.WorthValue = money;
                                    int.TryParse(jt["get_type"].ToString(), out number);
                                    dto.SkuGetType = (SkuGetType)number;
                                    list.Add(dto);
                                }
                            }
                            // Success is set only after every element has parsed, so a single bad
                            // element means no partial list is returned.
                            resultModel.Result = ResultCode.Success;
                            resultModel.Data = list;
                        }
                        catch (Exception)
                        {
                            resultModel.Result = ResultCode.Error;
                            resultModel.Message = "无法获取信息，请再次获取！";
                        }
                    }
                    else
                    {
                        resultModel.Result = ResultCode.Fail;
                        resultModel.Message = responseModel.Info;
                    }
                }
                else
                {
                    resultModel.Result = ResultCode.Error;
                    resultModel.Message = responseModel.Info;
                }
            }
            else
            {
                resultModel.Result = ResultCode.Error;
                resultModel.Message = "无法获取信息，请再次获取！";
            }            
            return resultModel;
        }

        public ResultModel<CashOrderResult> CashOrder(string money,string remarks,string guid)
        {
            ResponseModel responseModel = _orderRepository.CashPay(GlobalCacheService.Instance.ProgramConfig.Key, GlobalCacheService.Instance.ProgramConfig.SecretKey, money, remarks, guid,GlobalCacheService.Instance.Session.Id);
            // Only RepositoryCode.Fail is treated as a transport error here. Any other Result
            // value moves on to the Status check.
            if (responseModel.Result == RepositoryCode.Fail)
            {
                return new ResultModel<CashOrderResult>()
                {
                    Result = ResultCode.Error,
                    Message = responseModel.Info
                };
            }
            else
            {
                if (responseModel.Status == 1)
                {
                    // If deserialization returns null, the result is reported as Error rather than
                    // Success with empty Data.
                    CashOrderResult cashOrderResult = JsonHelper.Deserialize<CashOrderResult>(responseModel.Data);
                    if (cashOrderResult == null)
                    {
                        return new ResultModel<CashOrderResult>()
                        {
                            Result = ResultCode.Error,
                            Message = "提交订单失败!"
                        };
                    }
                    return new ResultModel<CashOrderResult>()
                    {
                        Result = ResultCode.Success,
                        Data = cashOrderResult
                    };
                }
                else
                {
                    // A non-1 Status is a business-level rejection, reported as Fail with the
                    // server's Info message.
                    return new ResultModel<CashOrderResult>()
                    {
                        Result = ResultCode.Fail,
                        Message = responseModel.Info
                    };
                }
            }
        }

    }
}
