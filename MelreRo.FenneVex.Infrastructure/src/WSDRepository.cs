/*
 * Fetches a merchant QR code by sending only the base parameters to the configured URL. Unlike the
 * other repositories, it creates its own CommonResultRepository in the constructor instead of
 * receiving one, and it implements no interface.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Infrastructure.Repository
{
    public class WSDRepository
    {
        private ICommonResultRepository _commonResultRepository;

        public WSDRepository()
        {
            this._commonResultRepository = new CommonResultRepository();
        }

        /// <summary>
        /// 生活点扩展，获取商家二维码
        /// </summary>
        /// <returns></returns>
        public ResponseModel GetQRCode(string key, string secretKey)
        {
            var request = _commonResultRepository.GetParameters(key, secretKey);
            return _commonResultRepository.Request(ServerUrlConfig.WSDUrl, request, true);
        }
    }
}
