/*
 * Wraps two repositories behind one application service: verify-code records pass straight through
 * to the client repository, while the remote coupon queries go to the coupon repository with the
 * program's key pair read from the GlobalCacheService singleton. Each remote list query validates
 * the response in four layers, in the same order: null response, repository result, client status,
 * then JSON deserialization. Only on success does it write the returned count into the caller's
 * Page object. VerifyCardCoupons turns one verify-code lookup into a single CouponInfo.
 * PrintVoucher then takes such a CouponInfo, builds its text lines through CreatePrintSource and
 * PrintNullLine, and prints a customer copy and/or a merchant copy using the cached print, shop
 * and session settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    public class CardCouponsService : ICardCouponsClientService, ICardCouponsService,
        IService
    {
        /// <summary>
        /// Remote coupon repository used by every list query and by VerifyCardCoupons; it is
        /// assigned only in the constructor.
        /// </summary>
        private ICardCouponsRepository _cardCouponsRepository;

        /// <summary>
        /// Client-side repository for VerifyCode records; only the pass-through methods above the
        /// constructor use it.
        /// </summary>
        private ICardCouponsClientRepository _cardCouponsClientRepository;

        /// <summary>
        /// Passes the model straight to the client repository and returns its int result unchanged,
        /// with no validation at this layer.
        /// </summary>
        public int AddVerifyCodeItem(VerifyCode model)
        {
            return _cardCouponsClientRepository.AddVerifyCodeItem(model);
        }

        /// <summary>
        /// Looks up one VerifyCode by id through the client repository; whatever it returns for an
        /// unknown id reaches the caller as is.
        /// </summary>
        public VerifyCode GetVerifyCodeDetailById(int id)
        {
            return _cardCouponsClientRepository.GetVerifyCodeDetailById(id);
        }

        /// <summary>
        /// Forwards the update unchanged; the returned int comes from the repository and is not
        /// interpreted here.
        /// </summary>
        public int UpdateVerifyCodeItem(VerifyCode model)
        {
            return _cardCouponsClientRepository.UpdateVerifyCodeItem(model);
        }

        /// <summary>
        /// Delegates paging entirely to the repository; unlike the remote list queries below, this
        /// method does not write page.DataCount itself.
        /// </summary>
        public List<VerifyCode> GetOnlineOrderItemList(CardCouponsTypeEnum cardType, Page page)
        {
            return _cardCouponsClientRepository.GetOnlineOrderItemList(cardType, page);
        }

        /// <summary>
        /// The start and end times stay strings and are forwarded as given, so their format is
        /// whatever the repository expects.
        /// </summary>
        public List<VerifyCode> GetVerifyCodeListForAccount(string starttime, string endtime)
        {
            return _cardCouponsClientRepository.GetVerifyCodeListForAccount(starttime, endtime);
        }

        /// <summary>
        /// Returns the repository's int for the given card type and time window without any
        /// conversion.
        /// </summary>
        public int GetLastOrderTime(CardCouponsTypeEnum cardType, string starttime, string endtime)
        {
            return _cardCouponsClientRepository.GetLastOrderTime(cardType, starttime, endtime);
        }

        /// <summary>
        /// Stores both repositories as given; neither argument is checked for null, so a missing
        /// one fails only when a method first uses it.
        /// </summary>
        public CardCouponsService(ICardCouponsRepository cardCouponsRepository,
                ICardCouponsClientRepository cardCouponsClientRepository)
        {
            _cardCouponsRepository = cardCouponsRepository;
            _cardCouponsClientRepository = cardCouponsClientRepository;
        }

        /// <summary>
        /// Fetches one page of coupon send records. The sort and field values default to empty
        /// strings and are forwarded as is. Any failure returns a Fail result with a message and
        /// leaves page.DataCount untouched.
        /// </summary>
        public ResultModel<CouponInfoList> GetCardCouponsList(Page page,
            string sort = "", string field = "",
            CouponStatusEnum couponStatusEnum = CouponStatusEnum.None)
        {
            // The key and secret come from the cached program config each call, so a config change
            // takes effect on the next query.
            var responseModel = _cardCouponsRepository.GetCouponSendLog(
                                    GlobalCacheService.Instance.ProgramConfig.LfKey,
                                    GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                                    couponStatusEnum, page, sort, field);

            // A null response gets a fixed retry message because there is no Info text to show.
            if (responseModel == null)
            {
                return new ResultModel<CouponInfoList>()
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取信息列表，请再次获取！"
                };
            }

            // A repository-level failure is reported with the repository's own Info text.
            if (responseModel.Result != RepositoryCode.Success)
            {
                return new ResultModel<CouponInfoList>()
                {
                    Result = ResultCode.Fail,
                    Message = responseModel.Info
                };
            }

            // Even when the repository call succeeded, the remote status must equal ClientSuccess;
            // any other status is surfaced through Info.
            if (responseModel.Status != (int) StatusCode.ClientSuccess)
            {
                return new ResultModel<CouponInfoList>()
                {
                    Result = ResultCode.Fail,
                    Message = responseModel.Info
                };
            }

            // Data holds the JSON payload; a deserialization that yields null is treated like an
            // empty response and gets the same fixed message.
            var serverResult = JsonHelper.Deserialize<CouponInfoList>(responseModel.Data);
            if (serverResult == null)
            {
                return new ResultModel<CouponInfoList>()
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取信息列表，请再次获取！"
                };
            }

            // The page object is shared with the caller, so the total count is handed back by
            // mutation rather than in the result.
            page.DataCount = serverResult.Count;

            return new ResultModel<CouponInfoList>()
            {
                Result = ResultCode.Success,
                Data = serverResult
            };
        }

        /// <summary>
        /// Same four-step validation and page count write-back as GetCardCouponsList, but for
        /// AliPass records, filtered by an AliPassCouponStatusEnum and without sort or field
        /// arguments.
        /// </summary>
        public ResultModel<CouponInfoList> GetAliPassLogList(
            Page page,
            AliPassCouponStatusEnum couponStatusEnum =
                AliPassCouponStatusEnum.None)
        {
            var responseModel = _cardCouponsRepository.GetAliPassLog(
                                    GlobalCacheService.Instance.ProgramConfig.LfKey,
                                    GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                                    couponStatusEnum, page);

            // A null response has no Info to report, so the fixed retry message is used.
            if (responseModel == null)
            {
                return new ResultModel<CouponInfoList>()
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取信息列表，请再次获取!"
                };
            }

            if (responseModel.Result != RepositoryCode.Success)
            {
                return new ResultModel<CouponInfoList>()
                {
                    Result = ResultCode.Fail,
                    Message = responseModel.Info
                };
            }

            // The remote status is checked separately from the repository result; both must pass
            // before Data is read.
            if (responseModel.Status != (int) StatusCode.ClientSuccess)
            {
                return new ResultModel<CouponInfoList>()
                {
                    Result = ResultCode.Fail,
                    Message = responseModel.Info
                };
            }

            var serverResult = JsonHelper.Deserialize<CouponInfoList>(responseModel.Data);
            if (serverResult == null)
            {
                return new ResultModel<CouponInfoList>()
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取信息列表，请再次获取!"
                };
            }

            // Passes the total back through the shared Page object, as the other list queries do.
            page.DataCount = serverResult.Count;

            return new ResultModel<CouponInfoList>()
            {
                Result = ResultCode.Success,
                Data = serverResult
            };
        }

        /// <summary>
        /// WxPass variant of the list query: a WxPassCouponStatusEnum filter, the same checks and
        /// the same page count write-back.
        /// </summary>
        public ResultModel<CouponInfoList> GetWxPassLogList(
                                           Page page,
                                           WxPassCouponStatusEnum couponStatusEnum =
                                               WxPassCouponStatusEnum.None)
        {
            var responseModel = _cardCouponsRepository.GetWxPassLog(
                                    GlobalCacheService.Instance.ProgramConfig.LfKey,
                                    GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                                    couponStatusEnum, page);

            if (responseModel == null)
            {
                return new ResultModel<CouponInfoList>()
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取信息列表，请再次获取!"
                };
            }

            if (responseModel.Result != RepositoryCode.Success)
            {
                return new ResultModel<CouponInfoList>()
                {
                    Result = ResultCode.Fail,
                    Message = responseModel.Info
                };
            }

            // A non-ClientSuccess status returns Fail with the server's Info text.
            if (responseModel.Status != (int)StatusCode.ClientSuccess)
            {
                return new ResultModel<CouponInfoList>()
                {
                    Result = ResultCode.Fail,
                    Message = responseModel.Info
                };
            }

            var serverResult = JsonHelper.Deserialize<CouponInfoList>(responseModel.Data);
            if (serverResult == null)
            {
                return new ResultModel<CouponInfoList>()
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取信息列表，请再次获取!"
                };
            }

            // Success is the only path that updates page.DataCount.
            page.DataCount = serverResult.Count;

            return new ResultModel<CouponInfoList>()
            {
                Result = ResultCode.Success,
                Data = serverResult
            };
        }

        /// <summary>
        /// TGPass variant, filtered by the general CouponStatusEnum; the validation chain and
        /// result shape match the other list queries.
        /// </summary>
        public ResultModel<CouponInfoList> GetTGPassLogList(
            Page page,
            CouponStatusEnum couponStatusEnum =
                CouponStatusEnum.None)
        {
            var responseModel = _cardCouponsRepository.GetTGPassLog(
                                    GlobalCacheService.Instance.ProgramConfig.LfKey,
                                    GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                                    couponStatusEnum, page);

            if (responseModel == null)
            {
                return new ResultModel<CouponInfoList>()
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取信息列表，请再次获取!"
                };
            }

            if (responseModel.Result != RepositoryCode.Success)
            {
                return new ResultModel<CouponInfoList>()
                {
                    Result = ResultCode.Fail,
                    Message = responseModel.Info
                };
            }

            if (responseModel.Status != (int)StatusCode.ClientSuccess)
            {
                return new ResultModel<CouponInfoList>()
                {
                    Result = ResultCode.Fail,
                    Message = responseModel.Info
                };
            }

            var serverResult = JsonHelper.Deserialize<CouponInfoList>(responseModel.Data);
            // A payload that deserializes to null gives the fixed message rather than an empty
            // success.
            if (serverResult == null)
            {
                return new ResultModel<CouponInfoList>()
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取信息列表，请再次获取!"
                };
            }

            page.DataCount = serverResult.Count;

            return new ResultModel<CouponInfoList>()
            {
                Result = ResultCode.Success,
                Data = serverResult
            };
        }

        /// <summary>
        /// SCTGPass variant, again using CouponStatusEnum and the identical response checks.
        /// </summary>
        public ResultModel<CouponInfoList> GetSCTGPassLogList(
            Page page,
            CouponStatusEnum couponStatusEnum =
                CouponStatusEnum.None)
        {
            var responseModel = _cardCouponsRepository.GetSCTGPassLog(
                                    GlobalCacheService.Instance.ProgramConfig.LfKey,
                                    GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                                    couponStatusEnum, page);

            if (responseModel == null)
            {
                return new ResultModel<CouponInfoList>()
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取信息列表，请再次获取!"
                };
            }

            if (responseModel.Result != RepositoryCode.Success)
            {
                return new ResultModel<CouponInfoList>()
                {
                    Result = ResultCode.Fail,
                    Message = responseModel.Info
                };
            }

            if (responseModel.Status != (int)StatusCode.ClientSuccess)
            {
                return new ResultModel<CouponInfoList>()
                {
                    Result = ResultCode.Fail,
                    Message = responseModel.Info
                };
            }

            var serverResult = JsonHelper.Deserialize<CouponInfoList>(responseModel.Data);
            if (serverResult == null)
            {
                return new ResultModel<CouponInfoList>()
                {
                    Result = ResultCode.Fail,
                    Message = "无法获取信息列表，请再次获取!"
                };
            }

            // Count from the deserialized list becomes the caller's page total.
            page.DataCount = serverResult.Count;

            return new ResultModel<CouponInfoList>()
            {
                Result = ResultCode.Success,
                Data = serverResult
            };
        }

        /// <summary>
        /// Looks up a coupon by verify code and card type. Both parameters have defaults (None and
        /// an empty string), and these are sent unchanged to the repository.
        /// </summary>
        public ResultModel<CouponInfo> VerifyCardCoupons(
            CardCouponsTypeEnum cardCouponsTypeEnum = CardCouponsTypeEnum.None,
            string vcode = "")
        {
            // This response is not null-checked before its Result is read, unlike the list
            // queries.
            var responseModel = _cardCouponsRepository.VerifyCardCoupons(
                                    GlobalCacheService.Instance.ProgramConfig.LfKey,
                                    GlobalCacheService.Instance.ProgramConfig.LfSecretKey,
                                    cardCouponsTypeEnum, vcode);

            // Only an explicit Fail result stops here; any other repository code falls through to
            // the status check below.
            if (responseModel.Result == RepositoryCode.Fail)
            {
                return new ResultModel<CouponInfo>()
                {
                    Result = ResultCode.Fail,
                    Message = responseModel.Info
                };
            }


            // Only a ClientSuccess status reaches deserialization; every other status drops to the
            // final Fail return with Info.
            if (responseModel.Status == (int)StatusCode.ClientSuccess)
            {
                // The payload is treated as a one-element JSON array: every '[' and ']' is removed
                // so it parses as a single object, for example [{"VCode":"123"}] becomes
                // {"VCode":"123"}. Any brackets inside field values are removed as well.
                var r =
                    JsonHelper.Deserialize<CouponInfo>(
                        responseModel.Data.ToString().Replace("[", "").Replace("]", ""));
                // A null object after deserialization is reported with a fixed message asking the
                // user to repeat the operation.
                if (r == null)
                {
                    return new ResultModel<CouponInfo>()
                    {
                        Result = ResultCode.Fail,
                        Message = "获取订单详细信息失败，请重新操作！"
                    };
                }

                return new ResultModel<CouponInfo>()
                {
                    Result = ResultCode.Success,
                    Data = r
                };
            }

            // Reached for any status other than ClientSuccess; the server's Info becomes the
            // message.
            return new ResultModel<CouponInfo>()
            {
                Result = ResultCode.Fail,
                Message = responseModel.Info
            };
        }

        /// <summary>
        /// Prints one verified coupon. dateTime is printed verbatim as the print time, so the
        /// caller decides its format.
        /// </summary>
        public ResultModel<string> PrintVoucher(CouponInfo orderItem, string dateTime)
        {
            //判断参数是否为空
            if (orderItem == null)
            {
                return new ResultModel<string>()
                {
                    Result = ResultCode.Fail,
                    Message = "打印数据为空"
                };
            }

            // From here on, the printer name and copy switches are read from this captured config,
            // while widths and fonts are read from the cache again on each access.
            var printConfig = GlobalCacheService.Instance.PrintConfig;

            //判断打印机
            if (printConfig.CardPrinterName ==
                "关闭打印功能" ||
                string.IsNullOrEmpty(printConfig.CardPrinterName))
            {
                // Both an empty printer name and the fixed disabled-printing sentinel name count
                // as printing switched off.
                return new ResultModel<string>()
                {
                    Result = ResultCode.Fail,
                    Message = "打印功能被关闭,请开启打印功能"
                };
            }

            // Everything that talks to the printer or parses config sits inside this try, so any
            // exception becomes a Fail result instead of propagating.
            try
            {
                // Stays null unless the configured paper width matches one of the two sizes below.
                PrintUtil printUtil = null;
                // Records whether the customer copy was printed, so the pause before the merchant
                // copy happens only when both copies go out.
                var flag = false;

                // An 80 mm width gives PrintUtil 348 and the 80 mm size; 58 gives 252 and the 58
                // mm size. Any other width leaves printUtil null, so an enabled copy then throws
                // and ends in the catch block.
                if (GlobalCacheService.Instance.PrintConfig.CardPaperWidth == 80)
                {
                    printUtil = new PrintUtil(348);
                    printUtil.PaperSizeEnum = PrinterSize.Width80mm;
                }

                if (GlobalCacheService.Instance.PrintConfig.CardPaperWidth == 58)
                {
                    printUtil = new PrintUtil(252);
                    printUtil.PaperSizeEnum = PrinterSize.Width58mm;
                }

                // The customer copy is built first, with the customer-copy label as the Type that
                // heads the slip.
                if (printConfig.IsCardPrintCustomer)
                {
                    var printSource = CreatePrintSource(orderItem, dateTime, printConfig,
                        "顾客联");
                    printUtil.Print(printConfig.CardPrinterName, printSource.ToArray());

                    flag = true;
                }

                // The merchant copy is built separately with its own label. The same printUtil
                // instance is reused for it.
                if (printConfig.IsCardPrintShoper)
                {
                    if (flag)
                    {
                        // Blocks the calling thread for 2000 ms between the two jobs sent to the
                        // same printer.
                        Thread.Sleep(2000);
                    }

                    var printSource = CreatePrintSource(orderItem, dateTime, printConfig,
                        "商户联");
                    printUtil.Print(printConfig.CardPrinterName, printSource.ToArray());
                }

                // Success is returned even when both copy switches are off and nothing was
                // printed.
                return new ResultModel<string>()
                {
                    Result = ResultCode.Success
                };
            }
            catch (Exception ex)
            {
                // The exception goes only to the behavior log; the caller gets a fixed message
                // without details.
                LogUtil.BehaviorLog($"打印失败,请检查您的打印机", ex);
                return new ResultModel<string>()
                {
                    Result = ResultCode.Fail,
                    Message = "打印失败,请检查您的打印机"
                };
            }
        }

        /// <summary>
        /// Builds the ordered list of text lines for one slip. List order is print order, the
        /// heading and item names use size 12, and every other line uses size 8 in the configured
        /// font. Type defaults to the merchant-copy label.
        /// </summary>
        private List<ContentProperty> CreatePrintSource(
            CouponInfo couponInfo, string dateTime,
            PrintConfig printConfig,
            string Type = "商户联")
        {
            var printSource = new List<ContentProperty>();
            // Heading joins the copy label and the coupon's card type, e.g. a Type of X and a
            // Card_Type of Y give "X-Y" followed by the verify suffix.
            printSource.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = $"{Type}-{couponInfo.Card_Type}核销",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12,
                    FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            // A two-space entry acts as a spacer line below the heading.
            printSource.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = "  ",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8,
                    FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            // The name label always prints, even when neither Title nor pname is present.
            printSource.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = "名称:",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8,
                    FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            // Title and pname are each printed only when non-empty; a coupon with both gets two
            // size-12 lines.
            if (!string.IsNullOrEmpty(couponInfo.Title))
            {
                printSource.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = couponInfo.Title,
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12,
                        FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
            }

            if (!string.IsNullOrEmpty(couponInfo.pname))
            {
                printSource.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = couponInfo.pname,
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 12,
                        FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
            }

            // Verify code, card type and status are always printed, even if empty, because they
            // are interpolated without a check.
            printSource.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = $"核销码:{couponInfo.VCode}",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8,
                    FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            printSource.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = $"卡券类型:{couponInfo.Card_Type}",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8,
                    FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            printSource.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = $"卡券状态:{couponInfo.Status}",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8,
                    FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            // Name, card number, phone and order id each add a line only when non-empty, so slips
            // vary in length.
            if (!string.IsNullOrEmpty(couponInfo.TrueName))
            {
                printSource.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = $"姓名:{couponInfo.TrueName}",
                    Font =
                        new Font(GlobalCacheService.Instance.PrintConfig.FontName,
                            8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
            }

            if (!string.IsNullOrEmpty(couponInfo.CardNum))
            {
                printSource.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = $"会员卡号:{couponInfo.CardNum}",
                    Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName,
                        8,
                        FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
            }

            if (!string.IsNullOrEmpty(couponInfo.Tel))
            {
                printSource.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = $"联系方式:{couponInfo.Tel}",
                    Font =
                        new Font(GlobalCacheService.Instance.PrintConfig.FontName,
                            8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
            }

            if (!string.IsNullOrEmpty(couponInfo.orderid))
            {
                printSource.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content = $"订单号:{couponInfo.orderid}",
                    Font =
                        new Font(GlobalCacheService.Instance.PrintConfig.FontName,
                            8, FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
            }

            // The operator line uses the logged-in session's LoginName, so a session must exist
            // when printing.
            printSource.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = $"核销员:{GlobalCacheService.Instance.Session.LoginName}",
                Font = new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8,
                    FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });
            // When shop-name printing is on, the configured card shop name wins; if it is empty,
            // the shop name from ShopConfig is used instead.
            if (printConfig.IsCardShopName)
            {
                printSource.Add(new ContentProperty
                {
                    ContentType = ContentTypeEnum.Text,
                    Content =
                        $"核销门店:{(string.IsNullOrEmpty(printConfig.CardShopName) ? GlobalCacheService.Instance.ShopConfig.ShopName : printConfig.CardShopName)}",
                    Font =
                        new Font(GlobalCacheService.Instance.PrintConfig.FontName, 8,
                            FontStyle.Regular),
                    Brush = new SolidBrush(Color.Black)
                });
            }

            // The remark needs both the switch and non-empty text; either one missing omits the
            // line.
            if (printConfig.IsCardContent)
            {
                if (!string.IsNullOrEmpty(printConfig.CardContent))
                {
                    printSource.Add(new ContentProperty
                    {
                        ContentType = ContentTypeEnum.Text,
                        Content = $"备注:{printConfig.CardContent}",
                        Font =
                            new Font(GlobalCacheService.Instance.PrintConfig.FontName,
                                8, FontStyle.Regular),
                        Brush = new SolidBrush(Color.Black)
                    });
                }
            }

            // The print time is the caller's string; it is not formatted here.
            printSource.Add(new ContentProperty
            {
                ContentType = ContentTypeEnum.Text,
                Content = $"打印时间:{dateTime}",
                Font =
                    new Font(GlobalCacheService.Instance.PrintConfig.FontName,
                        8, FontStyle.Regular),
                Brush = new SolidBrush(Color.Black)
            });

            // Padding lines are appended last, so they always follow the print-time line.
            PrintNullLine(printConfig, printSource);

            return printSource;
        }

        /// <summary>
        /// Appends trailing padding entries to the list when the config asks for them; each one
        /// carries a single dot.
        /// </summary>
        private void PrintNullLine(PrintConfig printConfig,
            IList<ContentProperty> printSource)
        {
            if (printConfig.IsPrintNullLine)
            {
                // PrintNullNum is a string: empty counts as 0, and non-numeric text makes
                // Convert.ToInt32 throw. Inside PrintVoucher's try, that throw becomes the print
                // failure result.
                var nullLineNum = Convert.ToInt32(string.IsNullOrEmpty(printConfig.PrintNullNum) ? "0" : printConfig.PrintNullNum);
                // Zero or a negative count adds nothing. A count of 3 adds three dot lines in size
                // 8.
                if (nullLineNum > 0)
                {
                    for (var i = 0; i < nullLineNum; i++)
                    {
                        printSource.Add(new ContentProperty
                        {
                            ContentType = ContentTypeEnum.Text,
                            Content = ".",
                            Font =
                                new Font(
                                    GlobalCacheService.Instance.PrintConfig.FontName, 8,
                                    FontStyle.Regular),
                            Brush = new SolidBrush(Color.Black)
                        });
                    }
                }
            }
        }
    }
}
