/*
 * Wraps Windows system tasks: checking internet reach by pinging a fixed host list, setting the
 * local clock through the Win32 SetLocalTime call, reading a network adapter property through WMI,
 * finding the machine's IPv4 address locally or from a remote page, testing whether an Access
 * database opens, and toggling a registry value so the running executable starts with Windows. The
 * methods share no state, and each call works on its own. Autostart runs SetMeStart, then
 * SetAutoStart, which asks IsExistKey about the current state and only then calls SelfRunning to
 * add or remove the value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Management;
using System.Net.NetworkInformation;
using System.Data.OleDb;
using System.Data.Sql;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

namespace Alvorio.QB.QingBiaoCommon
{
    /// <summary>
    /// Every member except GetSelfIPAddress is static, so only that method needs an instance.
    /// </summary>
    public class SysManage
    {
        //取得是否联网
        private const int INTERNET_CONNECTION_MODEM = 1;
        private const int INTERNET_CONNECTION_LAN = 2;
        private const int INTERNET_CONNECTION_PROXY = 4;
        private const int INTERNET_CONNECTION_MODEM_BUSY = 8;
        /// <summary>
        /// dwFlag receives connection-type bits, which the INTERNET_CONNECTION_ constants above
        /// name; the Win32 API expects dwReserved to be 0.
        /// </summary>
        [DllImport("winInet.dll ")]
        public static extern bool InternetGetConnectedState(
                ref int dwFlag, int dwReserved);
        //判断是否能连上网络测试目标网站

        public static bool NetWorkStatus()
        {
            // The catch wraps the whole loop, so an exception on any host, such as a failed name
            // lookup, ends the check with false without trying the remaining hosts.
            try
            {
                System.Net.NetworkInformation.Ping pingSender = new System.Net.NetworkInformation.Ping();
                foreach (string ipStr in new List<string>{"www.baidu.com", "www.163.com", "www.google.cn"})
                {
                    // Hosts are tried in list order and the first successful reply returns true,
                    // so later hosts are pinged only when earlier ones answer with a non-success
                    // status.
                    if (pingSender.Send(ipStr).Status == IPStatus.Success)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 设置系统时间
        /// </summary>
        /// <param name="dt"></param>
        public static void SetSysDate(DateTime dt)
        {

            // wDayOfWeek and wMilliseconds stay 0, so the new clock time starts on a whole second.
            SystemTime st = new SystemTime();
            st.wDay = (short)dt.Day;
            st.wMonth = (short)dt.Month;
            st.wYear = (short)dt.Year;
            st.wHour = (short)dt.Hour;
            st.wMinute = (short)dt.Minute;
            st.wSecond = (short)dt.Second;
            // SetLocalTime takes the fields as local time, not UTC, so dt should be a local time.
            SetLocalTime(ref st);
        }
        [DllImport("Kernel32.dll", SetLastError = true)]
        private static extern int SetLocalTime(ref SystemTime lpSystemTime);
        /// <summary>
        /// 设置系统时间函数
        /// </summary>
        public struct SystemTime
        {
            /// <summary>
            /// The eight 16-bit fields mirror the Win32 SYSTEMTIME layout in order; reordering them
            /// would shift every value SetLocalTime reads.
            /// </summary>
            public short wYear;
            public short wMonth;
            public short wDayOfWeek;
            public short wDay;
            public short wHour;
            public short wMinute;
            public short wSecond;
            public short wMilliseconds;
        }

        /// <summary>
        /// 取得mac的值
        /// </summary>
        /// <returns></returns>
        public static string WMIGetMACString()
        {
            String strMac = "";

            // The enumerator is disposed in the finally block even if reading a property throws.
            ManagementObjectCollection.ManagementObjectEnumerator em = new ManagementClass(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(38116)).GetInstances().GetEnumerator();

            try
            {
                ManagementObject mo;
                // Loading data
                while (em.MoveNext())
                {
                    mo = (ManagementObject)em.Current;
                    // Instances whose property under key 38186 is null are skipped; the first
                    // instance with a non-empty value under key 38210 supplies the result from key
                    // 38234, and the loop stops.
                    if (mo[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(38186)] == null)
                    {
                        continue;
                    }
                    if (mo[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(38210)].ToString() != "")
                    {
                        strMac = mo[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(38234)].ToString();
                        break;
                    }
                }
            }
            finally
            {
                if (em != null)
                    em.Dispose();
            }
            // Stays an empty string when no instance qualifies.
            return strMac;

        }

        /// <summary>
        /// 获取本地的IP地址
        /// </summary>
        /// <returns></returns>

        public string GetSelfIPAddress()
        {
            try
            {
                // The host's address list can mix IPv6 and IPv4 entries; only the first IPv4 one
                // is returned.
                IPAddress[] ips = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
                for (int i = 0; i < ips.Length; i++)
                {
                    if (ips[i].AddressFamily == AddressFamily.InterNetwork)
                    {
                        return ips[i].ToString();
                    }
                }
            }
            catch
            {
            }
            // Reached both when no IPv4 address exists and when the lookup throws, so callers see
            // "" in either case.
            return "";
        }
        /// <summary>
        /// 获取所属地
        /// </summary>
        /// <returns></returns>
        public static string GetIPAreaName()
        {
            string tempStr = string.Empty;

            // There is no try block here, so network or HTTP failures propagate to the caller; the
            // body is decoded with Encoding.Default, the system's ANSI code page.
            tempStr = new StreamReader(((WebRequest.Create(new Uri(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(38258)))).GetResponse()).GetResponseStream(), Encoding.Default).ReadToEnd();
            MatchCollection mc = new Regex(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(38324), RegexOptions.IgnoreCase).Matches(tempStr);

            // Only the named group of the first match is returned; with no match the result is "".
            return mc.Count > 0 ? mc[0].Groups[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(38378)].Value : "";
        }
        public static String GetIPAddress()
        {
            string tempStr = string.Empty;
            tempStr = new StreamReader(((WebRequest.Create(new Uri(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(38390)))).GetResponse()).GetResponseStream(), Encoding.Default).ReadToEnd();
            string regStr = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(38456);
            // Match.ToString gives the matched text, or "" when nothing matches.
            return Regex.Match(tempStr, regStr, RegexOptions.IgnoreCase).ToString();
        }


        //检查是否安装access  accdb数据库
        public static bool IsRegedAccdb(string TestAccess, string passWord)
        {
            OleDbConnection conn = null;

            // A missing registry key under HKEY_LOCAL_MACHINE returns false before any connection
            // is attempted.
            if (null == Registry.LocalMachine.OpenSubKey(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(38512)))
            {
                return false;
            }
            try
            {
                // The database path and password are placed between three fixed fragments to form
                // the OLE DB connection string.
                string connStr = string.Concat(new string[] { a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(38600), TestAccess, a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(38696), passWord, a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(38758) });
                conn = new OleDbConnection();
                conn.ConnectionString = connStr;
                conn.Open();
            }
            catch (InvalidOperationException)
            {
                // Only InvalidOperationException maps to false; other exceptions from Open, such
                // as an OleDbException, propagate after the finally block closes the connection.
                return false;
            }
            finally
            {
                if (null != conn)
                {
                    conn.Close();
                }
            }
            // Reached only when Open succeeded; the connection has already been closed.
            return true;
        }

        /// <summary>
        /// 开机自启
        /// </summary>
        /// <param name="onOff"></param>
        /// <returns></returns>
        public static bool SetMeStart(bool onOff)
        {
            // ModuleName is the executable's file name with extension and becomes the registry
            // value name, while FileName, the full path, becomes its data.
            string appName = Process.GetCurrentProcess().MainModule.ModuleName;
            String appPath = Process.GetCurrentProcess().MainModule.FileName;
            return SetAutoStart(onOff, appName, appPath);
        }
        /// <summary>
        /// 设置开机自启
        /// </summary>
        /// <param name="onOff">true开机启动;false取消开机启动</param>
        /// <param name="appName"></param>
        /// <param name="appPath"></param>
        /// <returns></returns>
        public static Boolean SetAutoStart(bool onOff, String appName, string appPath)
        {
            bool ret = true;
            // SelfRunning runs only when the requested state differs from the current one; if the
            // value already matches the request, true is returned without touching the registry.
            if (!IsExistKey(appName) && onOff)
            {
                ret = SelfRunning(onOff, appName, appPath);
            }
            else if (IsExistKey(appName) && !onOff)
            {
                ret = SelfRunning(onOff, appName, appPath);
            }

            return ret;
        }
        /// <summary>
        /// 判定程序是否已设为开机启动
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>
        private static bool IsExistKey(Object keyName)
        {
            try
            {
                bool ret = false;
                RegistryKey loaclMachine = Registry.LocalMachine;

                // Opened writable; if it is absent, a chain of five nested subkeys is created so
                // the value-name scan below always has a key.
                RegistryKey theRun = loaclMachine.OpenSubKey(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(38764), true);
                if (theRun == null)
                {
                    theRun = loaclMachine.CreateSubKey(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(38858)).CreateSubKey(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(38878)).CreateSubKey(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(38900)).CreateSubKey(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(38918)).CreateSubKey(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(38950));
                }

                string[] strkey = theRun.GetValueNames();
                for (int i = 0; i < strkey.Length; i++)
                {
                    // The name comparison ignores case through ToUpper on both sides.
                    if (strkey[i].ToUpper() == keyName.ToString().ToUpper())
                    {
                        ret = true;
                        break;
                    }
                }
                return ret;
            }
            catch
            {
                // Any failure, such as no write access to HKEY_LOCAL_MACHINE, reads as "not
                // registered", which makes SetAutoStart try to add the value when asked to enable.
                return false;
            }
        }

        /// <summary>
        /// 更改系统启动方式
        /// </summary>
        /// <param name="isStart"></param>
        /// <param name="exeName"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        private static bool SelfRunning(bool isStart, object exeName, object path)
        {
            try
            {
                RegistryKey localMachine = Registry.LocalMachine;

                RegistryKey registryKey = localMachine.OpenSubKey(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(38960), true);
                if (registryKey == null)
                {
                    // Creating the key when it is missing lets an enable request succeed on a
                    // machine where the key has never existed.
                    registryKey = localMachine.CreateSubKey(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(39054));
                }
                if (isStart)
                {
                    // Writes or overwrites the value named exeName with the path as its data.
                    registryKey.SetValue((string)exeName, path);
                    registryKey.Close();
                }
                else
                {
                    string[] software = registryKey.GetValueNames();
                    for (int i = 0; i < software.Length; i++)
                    {
                        // The case-insensitive match decides whether DeleteValue runs, so asking
                        // to remove a name that is not present just leaves the key unchanged and
                        // returns true.
                        if (software[i].ToUpper() == ((String)exeName).ToUpper())
                        {
                            registryKey.DeleteValue((string)exeName);
                            registryKey.Close();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                String dd = e.Message;
                // Any registry failure, including a denied write, is reported only as false.
                return false;
            }
            return true;
            
        }
    }
}
