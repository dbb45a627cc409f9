/*
 * Declares calls for reporting client behaviour, sending feedback and fetching the time as a
 * string, without extending IService.
 */
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    public interface IOtherService
    {
        ResultModel<string> Behavior(string mac, string ver, string platform, string service);

        ResultModel<string> Feedback(string type, string suggest, string tel, string cmpany);

        ResultModel<string> GetTime();
    }
}
