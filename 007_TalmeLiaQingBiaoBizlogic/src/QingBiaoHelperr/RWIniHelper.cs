/*
 * Reads and writes INI-file entries through the Win32 profile-string functions of kernel32.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoHelperr
{
    public class RWIniHelper
    {
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public static void WriteValue(string section, string key, string value, string sPath)
        {
            // The result of the write is ignored, so a failed write goes unnoticed.
            WritePrivateProfileString(section, key, value, sPath);
        }

        public static string ReadValue(string section, string key, string sPath)
        {
            StringBuilder temp = new StringBuilder(255);
            // A missing entry comes back as "", and a value is cut to 254 characters because the
            // 255-character buffer includes the terminator.
            GetPrivateProfileString(section, key, "", temp, 255, sPath);
            return temp.ToString();
        }
    }
}
