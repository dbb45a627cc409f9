/*
 * Builds the ordered list of print lines for a takeout order slip. CreatePrintWaimaiSource adds an
 * optional header line, then a line with the copy label returned by GetHeaderContent. It uses that
 * same label to choose which group of per-copy flags to read from the shared
 * SeparatePrintConfigInfo cache. Those flags go to CreateWaiMaiPrintPart, which appends the body
 * lines into the same list. The text lines built here all use the font name from the global print
 * config at 12 points. If the cache entry is missing, it is created on first use, so calling this
 * method can change shared state.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace MelreRo.FenneVex.Application
{
    public partial class OnlineOrderService : IOnlineOrderService, IService, IOnlineOrderClientService
    {
        /// <summary>
        /// Returns lines in print order: the header when IsPrintHeader is set, then the copy label,
        /// then whatever CreateWaiMaiPrintPart appended to the same list instance. printType
        /// matters only through the label text GetHeaderContent makes from it. isPrintNullLine is
        /// passed through unchanged.
        /// </summary>
        private List<ContentProperty> CreatePrintWaimaiSource(OnlineOrderItem orderItem, PrintTypeEnum printType,
           OnlineOrderPrintConfig printConfig, bool isPrintNullLine = false)
        {
            //声明单据行集合
            List<ContentProperty> contentPropertyList = new List<ContentProperty>();
            //初始化行位置
            int linePos = 0;

            //添加单据头信息
            if (printConfig.IsPrintHeader)
            {
                // PrintHeaderContent is trimmed before the suffix is added. For example, "  Shop A
                // " becomes the line "Shop A-外卖". Each line gets its own new Font and SolidBrush,
                // which travel inside the ContentProperty.
                contentPropertyList.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = printConfig.PrintHeaderContent.Trim() + "-外卖",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12f, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
            }

            //添加打印类型
            {
                // Despite its name, this variable holds the label text from GetHeaderContent. It
                // is printed as a line and also used as the switch key below, so the printed label
                // and the chosen flag set always agree.
                string printTypeImageUrl = GetHeaderContent(printType, OnlineOrderTypeEnum.Waimai);
                // The label line is added unconditionally. It is therefore the first line when the
                // header is off and the second when it is on.
                contentPropertyList.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = printTypeImageUrl,
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12f, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });

                // The anonymous objects below read many fields of SeparatePrintConfigInfo. Without
                // this guard, the first of those reads would throw NullReferenceException when the
                // cache holds no config.
                if (GlobalCacheService.Instance.SeparatePrintConfigInfo == null)
                {
                    // This assigns into the shared singleton, so later callers also see this
                    // instance. Its flag values are whatever SeparateConfig sets by default.
                    GlobalCacheService.Instance.SeparatePrintConfigInfo = new SeparateConfig();
                }

                // The string switch needs an exact, case-sensitive match. Any other label,
                // including null, hits no case, and the method returns only the header and label
                // lines with no body.
                switch (printTypeImageUrl)
                {
                    // linePos is still 0 here and is passed by value. Any change
                    // CreateWaiMaiPrintPart makes to it is not seen by this method.
                    case "顾客联":
                        // The members carry the names CreateWaiMaiPrintPart reads for this copy,
                        // here isPrint plus the unprefixed ccb fields of the customer copy.
                        CreateWaiMaiPrintPart(orderItem,
                            printConfig, isPrintNullLine, contentPropertyList, linePos,
                            new
                            {
                                isPrintccbWaiMaiAddress = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiAddress,
                                isPrintccbWaiMaiDeliveryman = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiDeliveryman,
                                isPrintccbWaiMaiConsignee = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiConsignee,
                                isPrintccbWaiMaiRealityMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiRealityMoney,
                                isPrintccbWaiMaiDiscountsMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiDiscountsMoney,
                                isPrintccbWaiMaiNub = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiNub,
                                isPrintccbWaiMaiMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiMoney,
                                isPrintccbWaiMaiPayState = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiPayState,
                                isPrintcbbWaiMaiOrderState = GlobalCacheService.Instance.SeparatePrintConfigInfo.cbbWaiMaiOrderState,
                                isPrintccbWaiMaiOrderAddTime = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiOrderAddTime,
                                ccbWaiMaiTableNO = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiTableNO,
                                isPrintccbWaiMaiOrderID = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiOrderID,
                                isPrintccbWaiMaiBuyerInfo = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiBuyerInfo,
                                isPrintccbWaiMaiShopName = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiShopName,
                                isPrintccbWaiMaiTot2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiTot2,
                                isPrintccbWaiMaiCount2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiCount2,
                                isPrintccbWaiMaiPrice2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiPrice2,
                                isPrintccbWaiMaiName2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiName2
                            }, 1);
                        break;
                    // The merchant copy uses the same call shape as the customer copy but draws
                    // every value from the ccbB/cbbB fields. The table-number member keeps the
                    // name ccbWaiMaiTableNO, with no isPrint prefix and no B, while its value
                    // comes from ccbBWaiMaiTableNO.
                    case "商户联":
                        // The ccbB/cbbB settings under their isPrint names; the trailing 2 tells
                        // CreateWaiMaiPrintPart which copy it is building.
                        CreateWaiMaiPrintPart(orderItem,
                            printConfig, isPrintNullLine, contentPropertyList, linePos,
                            new
                            {
                                isPrintccbBWaiMaiAddress = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiAddress,
                                isPrintccbBWaiMaiDeliveryman = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiDeliveryman,
                                isPrintccbBWaiMaiConsignee = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiConsignee,
                                isPrintccbBWaiMaiRealityMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiRealityMoney,
                                isPrintccbBWaiMaiDiscountsMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiDiscountsMoney,
                                isPrintccbBWaiMaiNub = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiNub,
                                isPrintccbBWaiMaiMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiMoney,
                                isPrintccbBWaiMaiPayState = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiPayState,
                                isPrintcbbBWaiMaiOrderState = GlobalCacheService.Instance.SeparatePrintConfigInfo.cbbBWaiMaiOrderState,
                                isPrintccbBWaiMaiOrderAddTime = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiOrderAddTime,
                                ccbWaiMaiTableNO = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiTableNO,
                                isPrintccbBWaiMaiOrderID = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiOrderID,
                                isPrintccbBWaiMaiBuyerInfo = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiBuyerInfo,
                                isPrintccbBWaiMaiShopName = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiShopName,
                                isPrintccbBWaiMaiTot2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiTot2,
                                isPrintccbBWaiMaiCount2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiCount2,
                                isPrintccbBWaiMaiPrice2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiPrice2,
                                isPrintccbBWaiMaiName2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiName2
                            }, 2);
                        break;
                    // The kitchen copy follows the same pattern. Its table-number member is again
                    // named ccbWaiMaiTableNO but takes its value from ccbOWaiMaiTableNO. The
                    // order-state flag is likewise read from cbbOWaiMaiOrderState, spelled cbb
                    // rather than ccb.
                    case "厨房联":
                        // The ccbO/cbbO settings under their isPrint names, with 3 as the copy
                        // marker.
                        CreateWaiMaiPrintPart(orderItem,
                            printConfig, isPrintNullLine, contentPropertyList, linePos,
                            new
                            {
                                isPrintccbOWaiMaiAddress = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiAddress,
                                isPrintccbOWaiMaiDeliveryman = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiDeliveryman,
                                isPrintccbOWaiMaiConsignee = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiConsignee,
                                isPrintccbOWaiMaiRealityMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiRealityMoney,
                                isPrintccbOWaiMaiDiscountsMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiDiscountsMoney,
                                isPrintccbOWaiMaiNub = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiNub,
                                isPrintccbOWaiMaiMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiMoney,
                                isPrintccbOWaiMaiPayState = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiPayState,
                                isPrintcbbOWaiMaiOrderState = GlobalCacheService.Instance.SeparatePrintConfigInfo.cbbOWaiMaiOrderState,
                                isPrintccbOWaiMaiOrderAddTime = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiOrderAddTime,
                                ccbWaiMaiTableNO = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiTableNO,
                                isPrintccbOWaiMaiOrderID = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiOrderID,
                                isPrintccbOWaiMaiBuyerInfo = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiBuyerInfo,
                                isPrintccbOWaiMaiShopName = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiShopName,
                                isPrintccbOWaiMaiTot2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiTot2,
                                isPrintccbOWaiMaiCount2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiCount2,
                                isPrintccbOWaiMaiPrice2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiPrice2,
                                isPrintccbOWaiMaiName2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiName2
                            }, 3);
                        break;
                }
            }
            // The returned list holds the lines added here plus everything CreateWaiMaiPrintPart
            // appended. The Font and SolidBrush objects inside are handed to the caller with it.
            return contentPropertyList;

        }
    }
}
