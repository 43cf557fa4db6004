/*
 * Two Windows helpers. One reads the default command of a key under HKEY_CLASSES_ROOT and strips
 * the %1 argument placeholder to leave a program path. The other scans running processes by name.
 */
using Microsoft.Win32;
using System.Diagnostics;
namespace TalmeLia.Bizlogic.Common
{
    public class Reg
    {
        /// <summary>
        /// 获取注册表中协议对应的程序路径
        /// </summary>
        /// <param name="SoftReg"></param>
        /// <returns></returns>
        public string GetExePath( string SoftReg)
        {
            if (string.IsNullOrEmpty(SoftReg))
            {
                return "";
            }
            // The name is a path under HKEY_CLASSES_ROOT. An absent key returns an empty string
            // rather than throwing.
            RegistryKey regkey = Registry.ClassesRoot.OpenSubKey(SoftReg);
            if (regkey == null)
                return "";
            // The quoted "%1" is removed before any bare %1. For example, "\"app.exe\" \"%1\""
            // becomes "\"app.exe\"", keeping the quotes around the path.
            return regkey.GetValue("").ToString().Replace("\"%1\"", "").Replace("%1", "").Trim();
        }

        /// <summary>
        /// 检查应用程序是否启动
        /// </summary>
        /// <param name="processName"></param>
        /// <returns>启动返回true,否则返回false</returns>
        public bool CheckIfOpenProcess(string processName)
        {
            Process[] processes = Process.GetProcesses();
            foreach (Process item in processes)
            {
                // This is a case-sensitive substring match, and the first matching process returns
                // true.
                if (item.ProcessName.Contains(processName))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
