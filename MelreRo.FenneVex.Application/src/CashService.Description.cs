using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Common;
using System.Windows.Forms;
namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 现金数据库服务类
    /// </summary>
    public partial class CashService : ICashService, ICashWaterService, IService
    {       
    }  
}
