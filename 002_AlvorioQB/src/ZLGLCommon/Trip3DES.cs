/*
 * Encrypts and decrypts strings with Triple DES in ECB mode with PKCS7 padding, using Base64 for
 * ciphertext and UTF-8 for plaintext. Each call derives the key from a passphrase via GetMD5_Str,
 * sets it on the shared mCSP, and streams the data through a CryptoStream into memory. The 4One
 * pair only supplies a fixed built-in passphrase.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Alvorio.QB.ZLGLCommon
{
    /// <summary>
    /// 字符串加密解密，用于系统较为重要信息
    /// </summary>
    public class Trip3DES
    {
        /// <summary>
        /// Every Encrypt or Decrypt call reconfigures this along with sKey, so calls on one
        /// instance overwrite each other's settings.
        /// </summary>
        private SymmetricAlgorithm mCSP;
        private const string sIV = @"qcDY61+aPLw=";
        private string sKey;
        /// <summary>
        /// 对字符串进行解密
        /// </summary>
        /// <param name="Value">要解密的字符串</param>
        /// <param name="Key">解密的密钥</param>
        /// <returns>解密后的字符串</returns>
        public string DecryptString(string Value, string Key)
        {
            ICryptoTransform ct;
            MemoryStream ms;
            CryptoStream cs;
            byte[] byt;

            mCSP.Mode = CipherMode.ECB;
            mCSP.Padding = PaddingMode.PKCS7;
            sKey = GetMD5_Str(Key);//解密key
            // The 32 uppercase hex digits from GetMD5_Str are all valid Base64 characters, so
            // decoding yields 32 / 4 × 3 = 24 bytes, a three-key Triple DES key.
            mCSP.Key = Convert.FromBase64String(sKey);
            mCSP.IV = Convert.FromBase64String(sIV);

            ct = mCSP.CreateDecryptor(mCSP.Key, mCSP.IV);

            // Value must be Base64 as produced by EncryptString; malformed Base64 throws here, and
            // a different passphrase can fail the padding check at FlushFinalBlock.
            byt = Convert.FromBase64String(Value);

            ms = new MemoryStream();
            cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
            cs.Write(byt, 0, byt.Length);
            cs.FlushFinalBlock();
            cs.Close();

            return System.Text.Encoding.UTF8.GetString(ms.ToArray());
        }
        /// <summary>
        /// 对某字符串进行加密
        /// </summary>
        /// <param name="Value">要被加密的字符串</param>
        /// <param name="Key">加密的密钥</param>
        /// <returns>加密后的字符串</returns>
        public string EncryptString(string Value, string Key)
        {
            ICryptoTransform ct;
            MemoryStream ms;
            CryptoStream cs;
            byte[] byt;

            mCSP.Mode = CipherMode.ECB;
            mCSP.Padding = PaddingMode.PKCS7;
            sKey = GetMD5_Str(Key);//加密key
            mCSP.Key = Convert.FromBase64String(sKey);
            mCSP.IV = Convert.FromBase64String(sIV);

            ct = mCSP.CreateEncryptor(mCSP.Key, mCSP.IV);

            byt = Encoding.UTF8.GetBytes(Value);

            ms = new MemoryStream();
            cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
            cs.Write(byt, 0, byt.Length);
            // This writes the PKCS7 padding block, so the ciphertext is the UTF-8 length rounded
            // up to a multiple of 8, e.g. 5 bytes become 8 and 8 become 16.
            cs.FlushFinalBlock();
            cs.Close();

            return Convert.ToBase64String(ms.ToArray());
        }
        /// <summary>
        /// 解密个人身份用---密钥默认
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public string DecryptString4One(string Value)
        {
            return DecryptString(Value, "Alvorio");
        }
        /// <summary>
        ///  加密----密钥默认
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public string EncryptString4One(string Value)
        {
            return EncryptString(Value, "Alvorio");
        }
        /// <summary>
        /// Returns the MD5 digest of the UTF-8 text as 32 uppercase hex digits; the argument is
        /// cast to string, so a non-string throws.
        /// </summary>
        private static string GetMD5_Str(object str)
        {

            StringBuilder sb = new StringBuilder();
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes((string)str));
            for (int i = 0; i < hash.Length; i++)
            {
                byte b = hash[i];
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        public Trip3DES()
        {
            mCSP = new TripleDESCryptoServiceProvider();
            sKey = "";
        }
    }
}
