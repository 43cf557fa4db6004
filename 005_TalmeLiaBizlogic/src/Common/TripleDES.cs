/*
 * Wraps Triple DES in CBC mode with PKCS7 padding, using an 8-byte IV built once in the static
 * constructor; the key is passed in, and GetSK192 supplies one from a constant. Encryption returns
 * Base64, while decryption takes raw cipher bytes, so callers must decode the Base64 before
 * calling DES3Decrypt.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;
namespace TalmeLia.Bizlogic.Common
{
    public class TripleDES
    {
        private const string ENCRYPT_KEY = "PLACEHOLDER_KEY_24_BYTES";
        private const string ENCRYPT_IV = "12345678";
        //实例化加密向量，向量转成字节
        private static byte[] IV;
        static TripleDES()
        {
            IV = null;
            IV = GetLegalIV();
        }

        private static byte[] GetLegalIV()
        {
            // The eight ASCII characters give 8 UTF-8 bytes, matching the Triple DES block size
            // that CBC needs for its IV.
            return Encoding.UTF8.GetBytes(ENCRYPT_IV);
        }
        public static byte[] GetSK192()
        {

            byte[] skey = Encoding.UTF8.GetBytes(ENCRYPT_KEY); ;
            return skey;
        }
        public static string DES3Encrypt(byte[] data, byte[] key)
        {
            MemoryStream ms = new MemoryStream();
            TripleDESCryptoServiceProvider des=new TripleDESCryptoServiceProvider();
            des.Mode=CipherMode.CBC;
            des.Padding=PaddingMode.PKCS7;
            CryptoStream cs=new CryptoStream(ms,des.CreateEncryptor(key,IV),CryptoStreamMode.Write);
            cs.Write(data,0,data.Length);
            cs.FlushFinalBlock();
            byte[] result = ms.ToArray();
            cs.Close();
            ms.Close();
            return Convert.ToBase64String(result);
        }
        public static string DES3Decrypt(byte[] data, byte[] key)
        {
            MemoryStream ms = new MemoryStream(data);
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            des.Mode = CipherMode.CBC;
            des.Padding = PaddingMode.PKCS7;
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(key,IV), CryptoStreamMode.Read);
            // Plaintext is never longer than its padded ciphertext, so a buffer of data.Length
            // bytes is large enough; readLength limits decoding to the bytes actually produced.
            byte[] dscryptByte = new byte[data.Length];
            int readLength = cs.Read(dscryptByte,0,dscryptByte.Length);
            return (Encoding.UTF8.GetString(dscryptByte, 0, readLength));
        }
    }

    }
