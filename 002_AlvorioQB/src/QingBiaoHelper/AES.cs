using System;
using System.Security.Cryptography;
using System.Text;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// AES解密（加密的配置文件 Config.xml）。密钥为配置项 AESKey（缺省为占位值，需按实际部署配置）
    /// </summary>
    public class AES
    {
        private readonly string _key = System.Configuration.ConfigurationManager.AppSettings["AESKey"] ?? "<aes-key>";

        public string AESDecrypt(string str)
        {
            byte[] data = Convert.FromBase64String(str.Trim());
            using (RijndaelManaged aes = new RijndaelManaged())
            {
                aes.Key = GetKey();
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.PKCS7;
                byte[] result = aes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length);
                return Encoding.UTF8.GetString(result);
            }
        }


        private byte[] GetKey()
        {
            using (MD5 md5 = MD5.Create())
            {
                return md5.ComputeHash(Encoding.UTF8.GetBytes(_key));
            }
        }
    }
}
