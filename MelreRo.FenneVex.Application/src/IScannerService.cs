/*
 * Declares scanner lookups: one returns a single MemberInfo from a card number, phone or name, and
 * the other returns a filtered list.
 */
using System.Collections.Generic;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Model;
namespace MelreRo.FenneVex.Application
{
    public interface IScannerService:IService
    {
        ResultModel<MemberInfo> Scanner(string cardNum = "",string tel="", string name = "",int sign = 1);

        /// <summary>
        /// page defaults to null, so an omitted page arrives as null. today is an int that defaults
        /// to 0.
        /// </summary>
        ResultModel<List<MemberInfo>> ScannerList(string truename = "",
                                                               string cardNum = "", string tel = "", Page page = null,int today = 0);
    }
}
