/*
 * Encrypts and decrypts UTF-8 text with Triple DES, returning or taking Base64 ciphertext. Each
 * call derives the key from a passphrase by MD5, resets the shared algorithm instance's key, IV,
 * mode and padding, then runs one CryptoStream pass into memory; the 4One variants fix the
 * passphrase.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace TalmeLia.Bizlogic.Common
{
	public class Trip3DES
	{
		private SymmetricAlgorithm mCSP = new TripleDESCryptoServiceProvider();
		private string sKey = "";
		private const string sIV = @"qcDY61+aPLw=";

		public string DecryptString(string Value, string Key)
		{
			//把字符串放到byte数组中
			sKey = GetMD5_Str(Key);
			// The 32 lowercase hex characters from GetMD5_Str are all valid Base64 characters, and
			// 32 Base64 characters decode to 24 bytes, the 192-bit key size Triple DES accepts.
			mCSP.Key = Convert.FromBase64String(sKey);
			mCSP.IV = Convert.FromBase64String(sIV);
			mCSP.Mode = CipherMode.ECB;
			mCSP.Padding = PaddingMode.PKCS7;
			ICryptoTransform ct = mCSP.CreateDecryptor(mCSP.Key, mCSP.IV);
			// Value must be Base64 text, or FromBase64String throws FormatException.
			byte[] byt = Convert.FromBase64String(Value);
			MemoryStream ms1 = new MemoryStream();
			CryptoStream cs = new CryptoStream(ms1, ct, CryptoStreamMode.Write);
			cs.Write(byt, 0, byt.Length);
			cs.FlushFinalBlock();
			cs.Close();
			return Encoding.UTF8.GetString(ms1.ToArray());
		}
		public string EncryptString(string Value, string Key)
		{
			//把字符串放到byte数组中
			sKey = GetMD5_Str(Key);
			mCSP.Key = Convert.FromBase64String(sKey);
			mCSP.IV = Convert.FromBase64String(sIV);
			mCSP.Mode = CipherMode.ECB;
			mCSP.Padding = PaddingMode.PKCS7;
			ICryptoTransform ct = mCSP.CreateEncryptor(mCSP.Key, mCSP.IV);
			byte[] byt = Encoding.UTF8.GetBytes(Value);
			MemoryStream ms1 = new MemoryStream();
			CryptoStream cs = new CryptoStream(ms1, ct, CryptoStreamMode.Write);
			cs.Write(byt, 0, byt.Length);
			cs.FlushFinalBlock();
			cs.Close();
			return Convert.ToBase64String(ms1.ToArray());
		}

		public string DecryptString4One(string Value)
		{
			return DecryptString(Value, "REPLACE_WITH_SECRET_KEY");
		}

		public string EncryptString4One(string Value)
		{
			return EncryptString(Value, "REPLACE_WITH_SECRET_KEY");
		}

		/// <summary>
		/// Returns the MD5 digest of the UTF-8 bytes as 32 lowercase hex characters, which the
		/// callers then read as Base64.
		/// </summary>
		private static string GetMD5_Str(string str)
		{
			// Create an instance of MD5CryptoServiceProvider or any other implementation.

			MD5 md5 = MD5.Create();

			// ComputeHash - returns byte array	

			byte[] bytes = Encoding.UTF8.GetBytes(str);
			byte[] hash = md5.ComputeHash(bytes);

			// Convert byte array to a string

			StringBuilder sb = new StringBuilder();
			foreach (byte b in hash)
			{
				sb.Append(b.ToString("x2"));
			}
			return sb.ToString();
		}
	}
}
