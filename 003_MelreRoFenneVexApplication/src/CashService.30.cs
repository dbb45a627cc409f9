using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PeopleStatistical;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Infrastructure.JD;
using MelreRo.FenneVex.Infrastructure.String;
using MelreRo.FenneVex.Infrastructure.TCP;
using MelreRo.FenneVex.Infrastructure.WCF;
using MelreRo.FenneVex.Infrastructure.WeiXin;
using Newtonsoft.Json;
using System.Linq.Expressions;

namespace MelreRo.FenneVex.Application
{
    public partial class CashService : ICashService, ICashWaterService, IService
    {
    }
}
