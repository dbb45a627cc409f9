/*
 * Builds the scan request and the scan-history query on top of the shared base parameters from the
 * injected ICommonResultRepository, which also sends each request. Both methods start from
 * GetParameters(key, secretKey), add their own fields and pass true as Request's third argument.
 */
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Infrastructure.Repository
{
    public class ScannerRepository : IScannerRepository, IRepository
    {
        private ICommonResultRepository _commonResultRepository;

        public ScannerRepository(ICommonResultRepository commonResultRepository)
        {
            this._commonResultRepository = commonResultRepository;
        }

        /// <summary>
        /// 扫一扫
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secretKey"></param>
        /// <param name="cardNum"></param>
        /// <param name="tel"></param>
        /// <param name="name"></param>
        /// <param name="sign">签名方式 0-身份证签名 1 验证身份证姓名签名</param>
        /// <returns></returns>
        public ResponseModel Scanner(string key, string secretKey, string cardNum, string tel, string name, int sign = 1)
        {
            var request = _commonResultRepository.GetParameters(key, secretKey);
            request.Add("cardnum", cardNum);
            request.Add("tel", tel);
            request.Add("truename", name);
            // Here "sign" is the signing mode from the doc comment, sent as text, so the default 1
            // goes out as "1".
            request.Add("sign", sign.ToString());
            return _commonResultRepository.Request(ServerUrlConfig.GetScannerUrl, request, true);
        }

        public ResponseModel ScannerList(string key, string secretKey, string truename, string cardNum, string tel,
            Page page, int today = 0)
        {
            var request = _commonResultRepository.GetParameters(key, secretKey);
            // GetPageDic's return value replaces request, so the paging fields are in place before
            // the filter fields are added.
            request = _commonResultRepository.GetPageDic(page, request);
            request.Add("truename", truename);
            request.Add("cardnum", cardNum);
            request.Add("tel", tel);
            // today defaults to 0 and is sent as "0".
            request.Add("today", today.ToString());
            return _commonResultRepository.Request(ServerUrlConfig.GetScannerListUrl, request, true);
        }
    }
}
