// Stand-in for the maker's check-in business module "会员签到" (PlugIn.CheckIn.dll, namespace
// MelreRo.FenneVex.Plugin.CheckIn), outside code that is not in this repository: the main window
// loads it from PlugIns\CheckIn\ through IPlugIn and shows its screen, which signs members in
// through the program's ScannerService.
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using MelreRo.FenneVex.PluginApi;

namespace MelreRo.FenneVex.Plugin.CheckIn
{
    /// <summary>
    /// 会员签到插件入口
    /// </summary>
    public class CheckInPlugIn : StandInPlugIn<CheckInPlugInFrm>
    {
    }

    /// <summary>
    /// 会员签到：按卡号、手机号、姓名签到；签到列表
    /// </summary>
    public class CheckInPlugInFrm : StandInModuleFrm
    {
        private readonly ScannerService _scannerService = new ScannerService(new ScannerRepository(new CommonResultRepository()));

        public CheckInPlugInFrm(IAppContext appContext) : base(appContext, "CheckInPlugInFrm")
        {
            var txtCardNum = Box();
            var txtTel = Box();
            var txtName = Box();
            AddJob("签到", Caption("卡号"), txtCardNum, Caption("手机号"), txtTel, Caption("姓名"), txtName,
                Act("签到", () => Show("签到", _scannerService.Scanner(txtCardNum.Text.Trim(), txtTel.Text.Trim(), txtName.Text.Trim()))),
                Act("签到列表", () => Show("签到列表", _scannerService.ScannerList(txtName.Text.Trim(), txtCardNum.Text.Trim(), txtTel.Text.Trim(), new Page { CurrentPage = 1, PageSize = 20 }))));
        }
    }
}
