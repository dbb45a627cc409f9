/*
 * Declares listing plug-ins and downloading one from a given downUrl.
 */
namespace MelreRo.FenneVex.Domain.Model
{
    using System.Runtime.CompilerServices;

    public interface IPlugInRepository : IRepository
    {
        ResponseModel GetPlugInList();
        ResponseModel DownPlugIn(string downUrl);
    }
}
