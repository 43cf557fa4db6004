/*
 * Symmetric file encryption helpers used around the upload. EncryptSymmKeyIV_DES creates a random
 * DES key and IV and hands them back twice: plain, for local use, and RSA-encrypted, for the
 * server. The two stream methods push a file through a DES CryptoStream in FileUploader.ChunkSize
 * blocks and write the result to a new or overwritten output file. Decryption needs the same key
 * and IV that were used to encrypt.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace TalmeLia.Bizlogic.Project
{
    public class AlvorioDes
    {
        /// <summary>
        /// RSA encryption here uses PKCS#1 v1.5 padding (false means no OAEP), so the holder of the
        /// matching private key can recover the 8-byte key and the 8-byte IV.
        /// </summary>
        public static DES EncryptSymmKeyIV_DES(RSACryptoServiceProvider rsa, out byte[] EncryptKey, out byte[] EncryptIV)
        {
            //创建DES对象
            DES symmKey = new DESCryptoServiceProvider();
            //加密DES密钥
            EncryptKey = rsa.Encrypt(symmKey.Key, false);
            EncryptIV = rsa.Encrypt(symmKey.IV, false);
            return symmKey;
        }

        /// <summary>
        /// 用DES密钥符加密文件，以流进行操作
        /// </summary>
        /// <param name="inName"></param>
        /// <param name="outName"></param>
        /// <param name="symmKey"></param>
        /// <returns></returns>
        public static bool EncryptDataWithSymmKey_DES_FS(string inName, string outName, DES symmKey)
        {
            FileStream fi = new FileStream(inName, FileMode.Open, FileAccess.Read);
            FileStream fo = new FileStream(outName, FileMode.Create, FileAccess.Write);
            try
            {
                // 初始化编码操作
                byte[] chunk = new byte[FileUploader.ChunkSize];
                long pos = 0;
                long filesize = fi.Length;
                int readsize;
                // The algorithm's own mode and padding apply, CBC with PKCS7 by default, so the
                // output is the input rounded up to the next multiple of 8 bytes: 10 bytes give
                // 16, and 16 bytes give 24.
                ICryptoTransform ct = symmKey.CreateEncryptor(symmKey.Key, symmKey.IV);
                CryptoStream cs = new CryptoStream(fo, ct, CryptoStreamMode.Write);
                while (pos < filesize)
                {
                    readsize = fi.Read(chunk, 0, FileUploader.ChunkSize);

                    // 输出加密流 
                    cs.Write(chunk, 0, readsize);
                    pos += readsize;
                }
                // FlushFinalBlock writes the last padded block; without it the tail of the file
                // would be missing from the output.
                cs.FlushFinalBlock();
                cs.Close();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Both files are closed in finally on the error path as well, which can leave a
                // partly written output file behind.
                fi.Close();
                fo.Close();
            }
            return true;
        }


        /// <summary>
        /// 用DES密钥符解密文件，以流进行操作
        /// </summary>
        /// <param name="inName"></param>
        /// <param name="outName"></param>
        /// <param name="symmKey"></param>
        /// <returns></returns>
        public static bool DecryptDataWithSymmKey_DES_FS(string inName, string outName, DES symmKey)
        {
            FileStream fi = new FileStream(inName, FileMode.Open, FileAccess.Read);
            FileStream fo = new FileStream(outName, FileMode.Create, FileAccess.Write);
            byte[] chunk = new byte[FileUploader.ChunkSize];
            long pos = 0;
            long filesize = fi.Length;
            int readsize;
            // Uses the key and IV stored on symmKey; they must be the same values that were given
            // to EncryptDataWithSymmKey_DES_FS.
            ICryptoTransform ct = symmKey.CreateDecryptor(symmKey.Key, symmKey.IV);
            CryptoStream cs = new CryptoStream(fo, ct, CryptoStreamMode.Write);
            while (pos < filesize)
            {
                readsize = fi.Read(chunk, 0, FileUploader.ChunkSize);
                //输出解密流 
                cs.Write(chunk, 0, readsize);
                pos += readsize;
            }
            // With a wrong key this call typically fails with a padding error, because the last
            // block no longer ends in valid padding.
            cs.FlushFinalBlock();
            fo.Close();
            fi.Close();
            cs.Close();
            return true;
        }
    }
}
