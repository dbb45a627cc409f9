/*
 * Declares staff sign-in, password change and account queries. StaffLogin and StaffLogin3 share
 * one signature and return a UserEntity inside a ResultModel. NewStaffLogin takes an extra
 * newpassword and returns a bare string.
 */
using System;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    public interface IUserService:IService
    {
        ResultModel<UserEntity> StaffLogin(String userName, String password);
        ResultModel<UserEntity> StaffLogin3(String userName, String password);
        string NewStaffLogin(String userName, String password, string newpassword);

        ResultModel<UserEntity> StaffEdit(String password, String new_password);

        /// <summary>
        /// Takes a user id string and returns the contact details as a string array. GetUserBills
        /// below takes the same id and returns only a bool.
        /// </summary>
        ResultModel<string[]> GetUserContact(String uid);

        ResultModel<bool> GetUserBills(String uid);

        #region 报修查询个人信息
        ResultModel<object> GetMer_staff(string service, string apiKey, string mid);
        #endregion
    }
}
