/*
 * Prints a prepaid summary report. It checks the model and the cached printer configuration,
 * builds print content from the model and the time range, picks a print width from the configured
 * paper width, and sends the content to the named printer. Problems come back as result codes, not
 * exceptions.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using System;
using System.Collections.Generic;

namespace MelreRo.FenneVex.Application
{
    public partial class CashService : ICashService, ICashWaterService, IService
    {
        public ResultModel<string> PrePaySummaryPrint(NewResponseModel summarymodel, string time_s, string time_e)
        {
            // A null model returns Error, which differs from the Fail code used when printing is
            // off or fails.
            if (summarymodel == null)
            {
                return new ResultModel<string> { Result = ResultCode.Error, Message = "打印数据为空" };
            }
            // Printing counts as off when the printer name is empty or equals the disabled text,
            // and Fail is returned before any content is built.
            PrintConfig printerConfig = GlobalCacheService.Instance.PrintConfig;
            //关闭打印
            if (printerConfig.PrintName == "关闭打印功能" || string.IsNullOrEmpty(printerConfig.PrintName))
            {
                return new ResultModel<string> { Result = ResultCode.Fail, Message = "打印功能被关闭,请启动打印功能" };
            }
            try
            {
                // The content is built from the model plus the start and end time strings before
                // the paper width is read.
                List<ContentProperty> properties = CreatePrePaySummaryPrintSource(summarymodel, printerConfig, time_s, time_e);
                PrintUtil util = null;
                if (GlobalCacheService.Instance.ProgramConfig.PaperWidth == "80")
                {
                    // 348 pairs with 80 mm paper and 252 with 58 mm, and the value is passed to
                    // the PrintUtil constructor.
                    util = new PrintUtil(348);
                    util.PaperSizeEnum = PrinterSize.Width80mm;
                }
                if (GlobalCacheService.Instance.ProgramConfig.PaperWidth == "58")
                {
                    util = new PrintUtil(252);
                    util.PaperSizeEnum = PrinterSize.Width58mm;
                }
                util.Print(printerConfig.PrintName, properties.ToArray());

                return new ResultModel<string> { Result = ResultCode.Success };
            }
            catch (Exception ex)
            {
                // Any exception from building or printing is logged and returned as Fail, so
                // callers never see it thrown.
                LogUtil.BehaviorLog(string.Format("打印失败,请检查您的打印机"), ex);
                return new ResultModel<string> { Result = ResultCode.Fail, Message = "打印失败,请检查您的打印机" };
            }
        }
    }
}
