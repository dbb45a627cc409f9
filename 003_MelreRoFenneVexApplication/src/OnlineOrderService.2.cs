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
        /// Builds the ordered list of print lines for one takeaway receipt copy; the returned list
        /// is empty when the header is off and the copy title matches none of the three cases.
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
                // Header text is trimmed before the takeaway suffix is appended, so trailing
                // spaces in the setting do not push the suffix apart, e.g. "Shop " becomes
                // "Shop-外卖".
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
                // Despite the variable name, this holds the copy title text; it is both printed as
                // a line and used to pick the branch below.
                string printTypeImageUrl = GetHeaderContent(printType, OnlineOrderTypeEnum.Waimai);
                // The title line always follows the optional header and precedes the order fields,
                // because lines print in list order.
                contentPropertyList.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = printTypeImageUrl,
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12f, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });

                // The per-copy field switches are read from this shared cached object, so a
                // missing one is replaced by a default SeparateConfig before any branch reads it;
                // this also stores the default in the global cache for later callers.
                if (GlobalCacheService.Instance.SeparatePrintConfigInfo == null)
                {
                    GlobalCacheService.Instance.SeparatePrintConfigInfo = new SeparateConfig();
                }

                // The branch is chosen by the title text itself, so these literals must stay
                // identical to what GetHeaderContent returns; any other title adds only the title
                // line and no order fields.
                switch (printTypeImageUrl)
                {
                    case "顾客联":
                        // The anonymous object is passed with fixed member names, so the customer,
                        // merchant and kitchen branches must all use the same names; only the
                        // source settings differ, here the unprefixed ccb fields for the customer
                        // copy.
                        CreateWaiMaiPrintPart(orderItem,
                            printConfig, isPrintNullLine, contentPropertyList, linePos,
                            new
                            {
                                ccbWaiMaiAddress = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiAddress,
                                ccbWaiMaiDeliveryman = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiDeliveryman,
                                ccbWaiMaiConsignee = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiConsignee,
                                ccbWaiMaiRealityMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiRealityMoney,
                                ccbWaiMaiDiscountsMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiDiscountsMoney,
                                ccbWaiMaiNub = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiNub,
                                ccbWaiMaiMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiMoney,
                                ccbWaiMaiPayState = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiPayState,
                                cbbWaiMaiOrderState = GlobalCacheService.Instance.SeparatePrintConfigInfo.cbbWaiMaiOrderState,
                                ccbWaiMaiOrderAddTime = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiOrderAddTime,
                                ccbWaiMaiTableNO = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiTableNO,
                                ccbWaiMaiOrderID = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiOrderID,
                                ccbWaiMaiBuyerInfo = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiBuyerInfo,
                                ccbWaiMaiShopName = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiShopName,
                                ccbWaiMaiTot2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiTot2,
                                ccbWaiMaiCount2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiCount2,
                                ccbWaiMaiPrice2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiPrice2,
                                ccbWaiMaiName2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbWaiMaiName2
                            }, 1);
                        // Each copy contributes its fields only once; there is no fall-through
                        // between copies.
                        break;
                    case "商户联":
                        // Same member names as the customer branch, filled from the ccbB/cbbB
                        // settings; the trailing 2 tells CreateWaiMaiPrintPart which copy it is
                        // building.
                        CreateWaiMaiPrintPart(orderItem,
                            printConfig, isPrintNullLine, contentPropertyList, linePos,
                            new
                            {
                                ccbWaiMaiAddress = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiAddress,
                                ccbWaiMaiDeliveryman = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiDeliveryman,
                                ccbWaiMaiConsignee = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiConsignee,
                                ccbWaiMaiRealityMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiRealityMoney,
                                ccbWaiMaiDiscountsMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiDiscountsMoney,
                                ccbWaiMaiNub = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiNub,
                                ccbWaiMaiMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiMoney,
                                ccbWaiMaiPayState = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiPayState,
                                cbbWaiMaiOrderState = GlobalCacheService.Instance.SeparatePrintConfigInfo.cbbBWaiMaiOrderState,
                                ccbWaiMaiOrderAddTime = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiOrderAddTime,
                                ccbWaiMaiTableNO = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiTableNO,
                                ccbWaiMaiOrderID = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiOrderID,
                                ccbWaiMaiBuyerInfo = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiBuyerInfo,
                                ccbWaiMaiShopName = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiShopName,
                                ccbWaiMaiTot2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiTot2,
                                ccbWaiMaiCount2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiCount2,
                                ccbWaiMaiPrice2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiPrice2,
                                ccbWaiMaiName2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbBWaiMaiName2
                            }, 2);
                        break;
                    case "厨房联":
                        // Same member names again, filled from the ccbO/cbbO settings, with 3 as
                        // the copy marker.
                        CreateWaiMaiPrintPart(orderItem,
                            printConfig, isPrintNullLine, contentPropertyList, linePos,
                            new
                            {
                                ccbWaiMaiAddress = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiAddress,
                                ccbWaiMaiDeliveryman = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiDeliveryman,
                                ccbWaiMaiConsignee = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiConsignee,
                                ccbWaiMaiRealityMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiRealityMoney,
                                ccbWaiMaiDiscountsMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiDiscountsMoney,
                                ccbWaiMaiNub = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiNub,
                                ccbWaiMaiMoney = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiMoney,
                                ccbWaiMaiPayState = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiPayState,
                                cbbWaiMaiOrderState = GlobalCacheService.Instance.SeparatePrintConfigInfo.cbbOWaiMaiOrderState,
                                ccbWaiMaiOrderAddTime = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiOrderAddTime,
                                ccbWaiMaiTableNO = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiTableNO,
                                ccbWaiMaiOrderID = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiOrderID,
                                ccbWaiMaiBuyerInfo = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiBuyerInfo,
                                ccbWaiMaiShopName = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiShopName,
                                ccbWaiMaiTot2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiTot2,
                                ccbWaiMaiCount2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiCount2,
                                ccbWaiMaiPrice2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiPrice2,
                                ccbWaiMaiName2 = GlobalCacheService.Instance.SeparatePrintConfigInfo.ccbOWaiMaiName2
                            }, 3);
                        break;
                }
            }
            // Callers receive the lines in print order: header, title, then the fields for the
            // chosen copy.
            return contentPropertyList;

        }
    }
}
