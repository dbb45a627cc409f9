/*
 * Declares recording a scanner entry by card number, tel and name, with sign defaulting to 1, and
 * a paged search whose today defaults to 0.
 */
namespace MelreRo.FenneVex.Domain.Model
{
    using System.Runtime.CompilerServices;

    public interface IScannerRepository : IRepository
    {
        ResponseModel Scanner(string key, string secretKey, string cardNum, string tel, string name, int sign = 1);
        ResponseModel ScannerList(string key, string secretKey, string truename, string cardNum, string tel, Page page, int today = 0);
    }
}
