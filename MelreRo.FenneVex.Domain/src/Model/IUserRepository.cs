/*
 * Declares staff login, password change and lookups of user contacts, bills and merchant staff,
 * each taking a key and secretKey pair first.
 */
namespace MelreRo.FenneVex.Domain.Model
{
    using MelreRo.FenneVex.Domain;
    using System.Runtime.CompilerServices;

    public interface IUserRepository : IRepository
    {
        ResponseModel StaffLogin(string key, string secretKey, string userName, string password);
        /// <summary>
        /// Returns a string rather than ResponseModel; newpassword is optional here, while
        /// StaffEdit requires new_password.
        /// </summary>
        string NewStaffLogin(string key, string secretKey, string userName, string password, string newpassword = "");
        ResponseModel StaffEdit(string key, string secretKey, string userName, string password, string new_password);
        ResponseModel GetUserContact(string key, string secretKey, string uid);
        ResponseModel GetUserBills(string key, string secretKey, string uid);
        string GetMer_staff(string key, string secretKey, string service, string apiKey, string mid);
    }
}
