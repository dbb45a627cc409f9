using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using Newtonsoft.Json;
using System.Linq.Expressions;

namespace MelreRo.FenneVex.Application
{
    public partial class CashService : ICashService, ICashWaterService, IService
    {
    }
}
