using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MelreRo.FenneVex.Common
{
    /// <summary>
    /// 加密：服务端协议的 MD5 签名和 DES 加解密
    /// </summary>
    public static class EncryptUtil
    {
        /// <summary>
        /// UTF-8 文本的 MD5，32 位小写十六进制
        /// </summary>
        public static string Md5(string str)
        {
            using (var md5 = MD5.Create())
            {
                // A null input hashes the same as an empty string.
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(str ?? string.Empty));
                var sb = new StringBuilder(32);
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// DES-CBC 加密：密钥和向量都取密钥 UTF-8 的前 8 字节，PKCS7 填充，结果为 Base64；失败返回空串
        /// </summary>
        public static string DES_Encrypt(string str, string key)
        {
            try
            {
                using (var des = CreateDes(key))
                using (var ms = new MemoryStream())
                {
                    // The CryptoStream must be disposed before ToArray so the final padded block
                    // is written. Reading earlier would drop it.
                    using (var cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(str ?? string.Empty);
                        // PKCS7 on 8-byte blocks turns 3 bytes into 8 (12 Base64 chars) and 8
                        // bytes into 16 (24 chars).
                        cs.Write(data, 0, data.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
            catch (Exception)
            {
                // A short key also ends here, since CreateDes throws inside the try.
                return string.Empty;
            }
        }

        /// <summary>
        /// DES-CBC 解密，与 DES_Encrypt 对应；失败返回空串
        /// </summary>
        public static string DES_Decrypt(string str, string key)
        {
            try
            {
                byte[] data = Convert.FromBase64String(str ?? string.Empty);
                using (var des = CreateDes(key))
                using (var ms = new MemoryStream())
                {
                    using (var cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(data, 0, data.Length);
                    }
                    return Encoding.UTF8.GetString(ms.ToArray());
                }
            }
            catch (Exception)
            {
                // A wrong key or corrupt input ends here, so an empty result cannot be told apart
                // from an empty plaintext.
                return string.Empty;
            }
        }

        private static DES CreateDes(string key)
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(key ?? string.Empty);
            // The count is in UTF-8 bytes, so non-ASCII text reaches 8 bytes with fewer than 8
            // characters.
            if (keyBytes.Length < 8)
            {
                throw new ArgumentException("key");
            }
            var des = DES.Create();
            des.Mode = CipherMode.CBC;
            des.Padding = PaddingMode.PKCS7;
            // Only the first 8 bytes matter, so keys sharing them encrypt identically.
            des.Key = des.IV = new byte[] { keyBytes[0], keyBytes[1], keyBytes[2], keyBytes[3], keyBytes[4], keyBytes[5], keyBytes[6], keyBytes[7] };
            return des;
        }
    }
}
