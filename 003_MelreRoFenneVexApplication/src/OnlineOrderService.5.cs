using System;
using System.Collections.Generic;
using System.Drawing;
using Newtonsoft.Json;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Infrastructure;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper;

namespace MelreRo.FenneVex.Application
{
        public partial class OnlineOrderService : IOnlineOrderService, IService, IOnlineOrderClientService
        {
            /// <summary>
            /// Builds the line list for one copy of a food order receipt: an optional shop header,
            /// the copy title, then the fields enabled for that copy. isPrintNullLine is passed
            /// through unchanged to CreateFoodPrintPart.
            /// </summary>
            private List<ContentProperty> CreatePrintFoodSource(OnlineOrderItem orderItem, PrintTypeEnum printType, OnlineOrderPrintConfig printConfig, bool isPrintNullLine = false)
            {
                List<ContentProperty> printContent = new List<ContentProperty>();

                // contentIndex is passed by value and is always zero here, so any counting
                // CreateFoodPrintPart does with it is not seen by this method.
                int contentIndex = 0;

                // PrintHeaderContent is trimmed before use, so a null value throws whenever the
                // header is enabled.
                if (printConfig.IsPrintHeader)
                {
                    // The header line, when present, always comes before the copy title, so it is
                    // the first line of the receipt.
                    printContent.Add(new ContentProperty
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = printConfig.PrintHeaderContent.Trim() + "-点餐",
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                        Brush = new SolidBrush(Color.Black)
                    });
                }

                // The title string returned here both prints as the second line and picks the
                // field set in the switch below.
                string foodTitle = GetHeaderContent(printType, OnlineOrderTypeEnum.Food);
                printContent.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = foodTitle,
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });

                //自定义分联配置
                if (GlobalCacheService.Instance.SeparatePrintConfigInfo == null)
                {
                    GlobalCacheService.Instance.SeparatePrintConfigInfo = new SeparateConfig();
                }
                // The switch matches the copy title text returned by GetHeaderContent, so a title
                // that is not exactly one of these three strings falls through and the receipt
                // ends up with only the header and title lines.
                switch (foodTitle)
                {
                    case "顾客联":
                        // The cast to dynamic makes the anonymous object's members resolve at run
                        // time inside CreateFoodPrintPart, so a misspelled member name here is not
                        // caught by the compiler and only fails when that copy prints.
                        CreateFoodPrintPart(orderItem, printConfig, isPrintNullLine, printContent, contentIndex, (dynamic)new
                        {
                            ccbFoodRemark = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodRemark,
                            ccbFoodRealityMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodRealityMoney,
                            ccbFoodDiscountsMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodDiscountsMoney,
                            ccbFoodNub = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodNub,
                            ccbFoodMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodMoney,
                            ccbFoodPayState = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodPayState,
                            cbbOrderState = GlobalCacheService.Instance.SeparatePrintConfigInfo.cbbOrderState,
                            ccbFoodOrderAddTime = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodOrderAddTime,
                            ccbTableNO = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbTableNO,
                            ccbFoodOrderID = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodOrderID,
                            ccbFoodBuyerInfo = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodBuyerInfo,
                            ccbFoodShopName = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodShopName,
                            ccbFoodSubTotal = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodSubTotal,
                            ccbFoodCount = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodCount,
                            ccbFoodPrice = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodPrice,
                            ccbFoodTypeName = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodTypeName
                        }, 1);
                        break;
                    case "商户联":
                        // The merchant copy reads the settings whose names carry a B after the
                        // prefix, mapped onto the same member names the customer copy uses, so
                        // CreateFoodPrintPart can handle every copy the same way. The trailing
                        // number tells the copies apart: 1 customer, 2 merchant, 3 kitchen.
                        CreateFoodPrintPart(orderItem, printConfig, isPrintNullLine, printContent, contentIndex, (dynamic)new
                        {
                            ccbFoodRemark = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodRemark,
                            ccbFoodRealityMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodRealityMoney,
                            ccbFoodDiscountsMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodDiscountsMoney,
                            ccbFoodNub = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodNub,
                            ccbFoodMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodMoney,
                            ccbFoodPayState = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodPayState,
                            cbbOrderState = GlobalCacheService.Instance.SeparatePrintConfigInfo.cbbBOrderState,
                            ccbFoodOrderAddTime = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodOrderAddTime,
                            ccbTableNO = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBTableNO,
                            ccbFoodOrderID = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodOrderID,
                            ccbFoodBuyerInfo = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodBuyerInfo,
                            ccbFoodShopName = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodShopName,
                            ccbFoodSubTotal = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodSubTotal,
                            ccbFoodCount = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodCount,
                            ccbFoodPrice = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodPrice,
                            ccbFoodTypeName = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodTypeName
                        }, 2);
                        break;
                    case "厨房联":
                        // The kitchen copy reads the settings whose names carry an O after the
                        // prefix. Each of the sixteen members must be listed for every copy,
                        // because CreateFoodPrintPart looks them up by name.
                        CreateFoodPrintPart(orderItem, printConfig, isPrintNullLine, printContent, contentIndex, (dynamic)new
                        {
                            ccbFoodRemark = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodRemark,
                            ccbFoodRealityMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodRealityMoney,
                            ccbFoodDiscountsMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodDiscountsMoney,
                            ccbFoodNub = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodNub,
                            ccbFoodMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodMoney,
                            ccbFoodPayState = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodPayState,
                            cbbOrderState = GlobalCacheService.Instance.SeparatePrintConfigInfo.cbbOOrderState,
                            ccbFoodOrderAddTime = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodOrderAddTime,
                            ccbTableNO = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOTableNO,
                            ccbFoodOrderID = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodOrderID,
                            ccbFoodBuyerInfo = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodBuyerInfo,
                            ccbFoodShopName = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodShopName,
                            ccbFoodSubTotal = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodSubTotal,
                            ccbFoodCount = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodCount,
                            ccbFoodPrice = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodPrice,
                            ccbFoodTypeName = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodTypeName
                        }, 3);
                        break;
                }

                return printContent;
            }
        }
    }
