/*
 * Reads and writes key values in INI files through the kernel32 private-profile functions. Reading
 * grows its buffer until the whole value fits.
 */
using System.Runtime.InteropServices;
using System.Text;
namespace TalmeLia.Bizlogic.Common
{
    public class ini
    {
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section,
            string key, string val, string filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section,
            string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// 写INI文件
        /// </summary>
        /// <param name="section">Section名称</param>
        /// <param name="key">Key名称</param>
        /// <param name="value">键值</param>
        /// <param name="path">路径</param>
        public static void ProfileWriteValue(string section, string key, string value, string path)
        {
            // The API resolves a path without a directory in the Windows directory, not the
            // current directory, so callers need to pass a full path.
            WritePrivateProfileString(section, key, value, path);
        }

        /// <summary>
        /// 读INI文件
        /// </summary>
        /// <param name="section">Section名称</param>
        /// <param name="key">Key名称</param>
        /// <param name="path">路径</param>
        /// <returns></returns>
        public static string ProfileReadValue(string section, string key, string path)
        {
            //每次从ini中读取多少字节
            int bufLen = 255;
            int charLen;
            StringBuilder temp;
            // GetPrivateProfileString returns size minus one when it had to cut the value short,
            // so a length below bufLen - 1 proves the value fit. Otherwise the buffer doubles
            // (255, 510, 1020 and so on) and the read is repeated.
            while (true)
            {
                temp = new StringBuilder(bufLen);
                // A missing section or key returns the empty default with length 0, which ends the
                // loop on the first pass.
                charLen = GetPrivateProfileString(section, key, "", temp, bufLen, path);
                if (charLen < bufLen - 1)
                    break;
                bufLen *= 2;
            }
            return temp.ToString().Trim();
        }
    }
}
