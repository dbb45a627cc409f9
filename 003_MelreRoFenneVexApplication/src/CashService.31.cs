using PortInterface;
using PortInterface.Config;
using PortInterface.Info;
using PortInterface.Common;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Domain.Common;
using MelreRo.FenneVex.Common;
using System.Windows.Forms;
using MelreRo.FenneVex.Infrastructure.Tools;
namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 现金数据库服务类
    /// </summary>
    public partial class CashService : ICashService, ICashWaterService, IService
    {       
    }  
}
