/*
 * Builds the print lines for the food part of an online order, choosing which details appear by
 * the copy being printed. CreatePrintFoodSource adds an optional shop header and a copy title,
 * then passes the list to CreateFoodPrintPart with a set of on/off flags read from the shared
 * SeparatePrintConfigInfo in GlobalCacheService. The copy title returned by GetHeaderContent
 * decides which flag set and which copy number are passed, so that helper's strings and the case
 * labels here must match exactly. The font name for every line comes from the same global cache.
 */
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
            /// Returns lines in print order: the header if enabled, then the copy title, then
            /// whatever CreateFoodPrintPart appends for the matching copy. isPrintNullLine is only
            /// passed through to CreateFoodPrintPart.
            /// </summary>
            private List<ContentProperty> CreatePrintFoodSource(OnlineOrderItem orderItem, PrintTypeEnum printType, OnlineOrderPrintConfig printConfig, bool isPrintNullLine = false)
            {
                // Each call builds a new list, and CreateFoodPrintPart receives this same list
                // object rather than a copy.
                List<ContentProperty> printContent = new List<ContentProperty>();

                // This stays 0 here, and it is passed by value, so nothing done to it inside
                // CreateFoodPrintPart changes it in this method.
                int contentIndex = 0;

                // When the header is on, PrintHeaderContent must be non-null because Trim is
                // called on it directly. A header of "  Shop A " prints as "Shop A-点餐".
                if (printConfig.IsPrintHeader)
                {
                    printContent.Add(new ContentProperty
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = printConfig.PrintHeaderContent.Trim() + "-点餐",
                        Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12, FontStyle.Regular),
                        Brush = new SolidBrush(Color.Black)
                    });
                }

                // The title string is printed and also used as the key for the switch below.
                string foodTitle = GetHeaderContent(printType, OnlineOrderTypeEnum.Food);
                // The title line is added whatever the copy, so even an unmatched title yields at
                // least one line.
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
                    // The default SeparateConfig is stored back in the global cache, so later
                    // calls read this instance unless something replaces it. This also keeps the
                    // property reads below from hitting null.
                    GlobalCacheService.Instance.SeparatePrintConfigInfo = new SeparateConfig();
                }
                // If the title equals none of the three labels, no branch runs and the method
                // returns only the header and title lines.
                switch (foodTitle)
                {
                    case "顾客联":
                        // The anonymous object is cast to dynamic, so CreateFoodPrintPart reads
                        // its properties by name at run time. A renamed or misspelled property is
                        // not caught by the compiler and fails only when that member is accessed.
                        // Each copy's flag names carry their own prefix, so all three blocks must
                        // stay aligned with the names the helper reads.
                        CreateFoodPrintPart(orderItem, printConfig, isPrintNullLine, printContent, contentIndex, (dynamic)new
                        {
                            // The customer copy uses the plain ccb and cbb settings under isPrint
                            // names. Only the property names matter here, not their order.
                            isPrintccbFoodRemark = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodRemark,
                            isPrintccbFoodRealityMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodRealityMoney,
                            isPrintccbFoodDiscountsMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodDiscountsMoney,
                            isPrintccbFoodNub = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodNub,
                            isPrintccbFoodMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodMoney,
                            isPrintccbFoodPayState = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodPayState,
                            isPrintcbbOrderState = GlobalCacheService.Instance.SeparatePrintConfigInfo.cbbOrderState,
                            isPrintccbFoodOrderAddTime = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodOrderAddTime,
                            isPrintccbTableNO = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbTableNO,
                            isPrintccbFoodOrderID = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodOrderID,
                            isPrintccbFoodBuyerInfo = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodBuyerInfo,
                            isPrintccbFoodShopName = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodShopName,
                            isPrintccbFoodSubTotal = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodSubTotal,
                            isPrintccbFoodCount = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodCount,
                            isPrintccbFoodPrice = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodPrice,
                            isPrintccbFoodTypeName = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbFoodTypeName
                        }, 1);
                        break;
                    case "商户联":
                        // The merchant copy reads the settings whose names carry a B after the
                        // prefix, under the isPrintB names CreateFoodPrintPart reads for it. The
                        // trailing number tells the copies apart: 1 customer, 2 merchant, 3 kitchen.
                        CreateFoodPrintPart(orderItem, printConfig, isPrintNullLine, printContent, contentIndex, (dynamic)new
                        {
                            isPrintBccbFoodRemark = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodRemark,
                            isPrintBccbFoodRealityMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodRealityMoney,
                            isPrintBccbFoodDiscountsMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodDiscountsMoney,
                            isPrintBccbFoodNub = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodNub,
                            isPrintBccbFoodMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodMoney,
                            isPrintBccbFoodPayState = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodPayState,
                            isPrintBcbbOrderState = GlobalCacheService.Instance.SeparatePrintConfigInfo.cbbBOrderState,
                            isPrintBccbFoodOrderAddTime = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodOrderAddTime,
                            isPrintBccbTableNO = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBTableNO,
                            isPrintBccbFoodOrderID = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodOrderID,
                            isPrintBccbFoodBuyerInfo = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodBuyerInfo,
                            isPrintBccbFoodShopName = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodShopName,
                            isPrintBccbFoodSubTotal = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodSubTotal,
                            isPrintBccbFoodCount = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodCount,
                            isPrintBccbFoodPrice = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodPrice,
                            isPrintBccbFoodTypeName = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBFoodTypeName
                        }, 2);
                        break;
                    case "厨房联":
                        // The kitchen copy uses the settings with an O after the prefix, under
                        // isPrintO names, and copy number 3.
                        CreateFoodPrintPart(orderItem, printConfig, isPrintNullLine, printContent, contentIndex, (dynamic)new
                        {
                            isPrintOccbFoodRemark = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodRemark,
                            isPrintOccbFoodRealityMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodRealityMoney,
                            isPrintOccbFoodDiscountsMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodDiscountsMoney,
                            isPrintOccbFoodNub = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodNub,
                            isPrintOccbFoodMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodMoney,
                            isPrintOccbFoodPayState = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodPayState,
                            isPrintOcbbOrderState = GlobalCacheService.Instance.SeparatePrintConfigInfo.cbbOOrderState,
                            isPrintOccbFoodOrderAddTime = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodOrderAddTime,
                            isPrintOccbTableNO = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOTableNO,
                            isPrintOccbFoodOrderID = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodOrderID,
                            isPrintOccbFoodBuyerInfo = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodBuyerInfo,
                            isPrintOccbFoodShopName = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodShopName,
                            isPrintOccbFoodSubTotal = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodSubTotal,
                            isPrintOccbFoodCount = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodCount,
                            isPrintOccbFoodPrice = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodPrice,
                            isPrintOccbFoodTypeName = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOFoodTypeName
                        }, 3);
                        break;
                }

                // Returns the same list instance, holding the header and title lines and anything
                // the helper added to it.
                return printContent;
            }
        }
    }
