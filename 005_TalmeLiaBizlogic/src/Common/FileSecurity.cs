/*
 * Packs a folder into a password-protected .rar by starting an external archiver, quoting each
 * argument with QuoteArgument so spaces and quotes survive the command line, and returns a file's
 * SHA-1 digest as hex.
 */
using System;
using System.Linq;
using System.Text;

using System.Diagnostics;
using System.Security.Cryptography;
using System.IO;

namespace TalmeLia.Bizlogic.Common
{
	public static class FileSecurity
	{
		public static void ZipFolderWithPassword(string dirPath, string passWord)
		{
			//采用命令行参数实现WinRar 密码压缩
			System.Diagnostics.Process prs = new Process();
			prs.StartInfo.FileName = "WinRAR.exe";
			prs.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
			// Trailing slashes are trimmed so the archive sits beside the folder: C:\data\ gives
			// C:\data.rar. The process is only started, not awaited.
			string arguments = " a " + QuoteArgument("-p" + passWord) + " " + QuoteArgument(dirPath.TrimEnd('\\', '/') + ".rar") + " " + QuoteArgument(dirPath);
			prs.StartInfo.Arguments = arguments;
			prs.Start();
		}

		private static string QuoteArgument(string value)
		{
			if (value == null)
			{
				value = "";
			}
			StringBuilder sb = new StringBuilder("\"");
			int backslashes = 0;
			foreach (char c in value)
			{
				if (c == '\\')
				{
					backslashes++;
					continue;
				}
				if (c == '"')
				{
					// Backslashes before a quote are doubled and the quote is escaped; trailing
					// ones are doubled before the closing quote, so C:\d\ becomes "C:\d\\".
					sb.Append('\\', backslashes * 2 + 1);
				}
				else
				{
					sb.Append('\\', backslashes);
				}
				backslashes = 0;
				sb.Append(c);
			}
			sb.Append('\\', backslashes * 2);
			sb.Append('"');
			return sb.ToString();
		}

		public static string HashFile(string strFileName)
		{
			string strRet = "";
			FileStream fs = null;
			SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
			try
			{
				fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				byte[] hash = sha1.ComputeHash(fs);
				string hex = BitConverter.ToString(hash);
				// Yields 40 uppercase hex digits with no dashes.
				hex = hex.Replace("-", "");
				strRet = hex;
			}
			catch (Exception ex)
			{
				throw new Exception("SHA1Hash错误,错误信息:" + ex.Message + ",文件名:" + strFileName);
			}
			finally
			{
				if (fs != null)
				{
					fs.Close();
				}
			}
			return strRet;
		}
	}
}
