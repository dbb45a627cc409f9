/*
 * Declares a behaviour report keyed by mac, ver, platform and service, a feedback submission and a
 * time query.
 */
namespace MelreRo.FenneVex.Domain.Model
{
    using System.Runtime.CompilerServices;

    public interface IOtherRespository : IRepository
    {
        ResponseModel Behavior(string mac, string ver, string platform, string service);
        string Feedback(string key, string secretKey, string type, string suggest, string tel, string cmpany);
        ResponseModel GetTime();
    }
}
