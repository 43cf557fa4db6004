/*
 * Machine-level helpers. They check connectivity, set the local clock through kernel32, read the
 * MAC and IPv4 address, query an external web page for the public IP and its area, test the ACE
 * OLE DB provider against a database file, and add or remove the running program from the HKLM Run
 * key. Auto-start flows from SetMeStart to SetAutoStart, which calls IsExistKey and then
 * SelfRunning only when the requested state differs from what the registry holds. Several methods
 * turn exceptions into a false or empty result; the WMI and web lookup methods let errors reach
 * the caller.
 */
using System;
using System.Management;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Data.OleDb;
using Microsoft.Win32;
using System.Diagnostics;
using System.Windows.Forms;
namespace TalmeLia.Bizlogic.Common
{
    public class SysManage
    {
        [DllImport("winInet.dll ")]
        public static extern bool InternetGetConnectedState(ref int dwFlag, int dwReserved);

        /// <summary>
        /// Bit values reported in the dwFlag output of InternetGetConnectedState.
        /// </summary>
        const int INTERNET_CONNECTION_MODEM = 1;
        const int INTERNET_CONNECTION_LAN = 2;
        const int INTERNET_CONNECTION_PROXY = 4;
        const int INTERNET_CONNECTION_MODEM_BUSY = 8;

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern int SetLocalTime(ref SystemTime lpSystemTime);
        /// <summary>
        /// The field order and 16-bit widths match the native SYSTEMTIME layout that SetLocalTime
        /// reads, so the fields must not be reordered or resized.
        /// </summary>
        public struct SystemTime
        {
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
        /// 检查c#程序是否能正常访问互联网
        /// </summary>
        /// <returns></returns>
        public static bool NetWorkStatus()
        {
            try
            {
                // Any ping failure, including a host name that cannot be resolved, is caught and
                // reported as false. A network that blocks ICMP therefore also reads as offline.
                System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();
                System.Net.NetworkInformation.PingReply pr = ping.Send("www.baidu.com");
                if (pr.Status != System.Net.NetworkInformation.IPStatus.Success)
                {
                    return false;
                }
                return true;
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
            // wMilliseconds stays zero, so the clock is set to the whole second of dt, interpreted
            // as local time.
            SystemTime sysTime = new SystemTime();
            sysTime.wDay = (short)dt.Day;
            sysTime.wMonth = (short)dt.Month;
            sysTime.wYear = (short)dt.Year;
            sysTime.wHour = (short)dt.Hour;
            sysTime.wMinute = (short)dt.Minute;
            sysTime.wSecond = (short)dt.Second;
            SetLocalTime(ref sysTime);
        }

        /// <summary>
        /// 获取MAC地址
        /// </summary>
        /// <returns></returns>
        public string WMIGetMACString()
        {
            string MACAddress = "";
            ManagementClass mc;
            // Adapters are visited in the order WMI returns them, and the first one with a
            // non-empty MacAddress is used. If none has one, the result is an empty string.
            mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                if (mo["MacAddress"] != null && mo["MacAddress"].ToString() != "")
                {
                    MACAddress = mo["MacAddress"].ToString();
                    break;
                }
            }
            moc = null;
            mc = null;
            return MACAddress;
        }

        /// <summary>
        /// 获取本机IP地址
        /// </summary>
        /// <returns></returns>
        public string GetSelfIPAddress()
        {
            try
            {
                // Returns the first IPv4 entry of the host's own DNS record and skips IPv6
                // entries. A lookup failure, or no IPv4 address at all, gives an empty string.
                IPHostEntry IPHost = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress add in IPHost.AddressList)
                {
                    if (add.AddressFamily == AddressFamily.InterNetwork)
                    {
                        return add.ToString();
                    }
                }
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// 获取Ip所在地区
        /// </summary>
        /// <returns></returns>
        public string GetIPAreaName()
        {
            string ipAdd = string.Empty;
            // Downloads a fixed external page and takes the text between "来自：" and the next
            // "<br/>", matching as little as possible. If the marker is absent, the result is an
            // empty string.
            string url = "http://www.ip138.com/ips138.asp";
            Uri MyUri = new Uri(url);
            WebRequest wbrq = WebRequest.Create(MyUri);
            Stream stream = wbrq.GetResponse().GetResponseStream();//获取网页响应流
            // Encoding.Default is the system ANSI code page on .NET Framework, so the page text is
            // decoded with that code page.
            StreamReader sr = new StreamReader(stream, System.Text.Encoding.Default);//以GB2312编码开读取流
            string input = sr.ReadToEnd();
            Regex rx = new Regex("来自：(?<area>[\\w\\W]*?)<br/>", RegexOptions.IgnoreCase);//？<area>组名称  *?最小匹配
            MatchCollection mc = rx.Matches(input);
            if (mc.Count != 0)
                return mc[0].Groups["area"].Value;
            else
                return "";
        }

        public string GetIPAddress()
        {
            string ipAdd = string.Empty;
            string url = "http://www.ip138.com/ips138.asp";
            Uri MyUri = new Uri(url);
            WebRequest wbrq = WebRequest.Create(MyUri);
            Stream stream = wbrq.GetResponse().GetResponseStream();//获取网页响应流
            StreamReader sr = new StreamReader(stream, System.Text.Encoding.Default);//以GB2312编码开读取流
            string input = sr.ReadToEnd();
            Match m;
            string reg = @"(\d+)\.(\d+)\.(\d+)\.(\d+)";
            m = Regex.Match(input, reg, RegexOptions.IgnoreCase);//忽略大小写
            return m.ToString();
        }

        /// <summary>
        /// 检查Access数据库引擎是否可用并能打开文件
        /// </summary>
        /// <param name="TestAccess"></param>
        /// <param name="passWord"></param>
        /// <returns></returns>
        public static bool IsRegedAccdb(string TestAccess, string passWord)
        {
            RegistryKey local = Registry.LocalMachine;
            // The provider's ProgID key must exist under HKLM\SOFTWARE\Classes. Without it, the
            // method returns false without trying to connect.
            RegistryKey subKey1 = local.OpenSubKey(@"SOFTWARE\Classes\Microsoft.ACE.OLEDB.12.0\");
            if (subKey1 != null)
            {
                OleDbConnection conn = null;
                try
                {
                    string strConnection = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + TestAccess + ";Jet OLEDB:Database Password=" + passWord + ";";
                    conn = new OleDbConnection();
                    conn.ConnectionString = strConnection;
                    // Opening the connection is the real test: the file must be readable by the
                    // ACE provider and the password must be accepted.
                    conn.Open();
                }
                catch (InvalidOperationException)
                {

                    // Only InvalidOperationException is turned into false. Any other exception
                    // from Open reaches the caller after the finally block runs.
                    return false;
                }
                finally
                {
                    // Close runs on every path once the connection object exists, including the
                    // return from the catch.
                    if (conn != null)
                        conn.Close();
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 把程序注册为开机自动启动
        /// </summary>
        /// <param name="onOff"></param>
        /// <returns></returns>
        public static bool SetMeStart(bool onOff)
        {
            bool checker = false;
            // The Run value is named after the module file name, such as "app.exe", and its data
            // is the full executable path.
            string appName = Process.GetCurrentProcess().MainModule.ModuleName;
            string appPath = Process.GetCurrentProcess().MainModule.FileName;
            checker = SetAutoStart(onOff, appName, appPath);
            return checker;
        }

        /// <summary>
        /// 设置自启动
        /// </summary>
        /// <param name="onOff"></param>
        /// <param name="appName"></param>
        /// <param name="appPath"></param>
        /// <returns></returns>
        public static bool SetAutoStart(bool onOff, string appName, string appPath)
        {
            bool checker = true;
            // The registry is written only when the requested state differs from what it holds:
            // enabling with no entry adds one, and disabling with an entry removes it. If the
            // states already match, the method returns true without touching the registry. Because
            // IsExistKey reports false on error, disabling in that case also returns true.
            if (!IsExistKey(appName) & onOff)
            {
                checker = SelfRunning(onOff, appName, appPath);
            }
            else if (IsExistKey(appName) && !onOff)
            {
                checker = SelfRunning(onOff, appName, appPath);
            }
            return checker;
        }

        /// <summary>
        /// 检查开机启动项是否存在
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>
        private static bool IsExistKey(string keyName)
        {
            // Opens the HKLM Run key for writing, which needs administrator rights. Any failure
            // here, including access denied, is caught and reported as false.
            try
            {
                bool _exist = false;
                RegistryKey localKey = Registry.LocalMachine;
                RegistryKey rKey = localKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
                if (rKey == null)
                {
                    // A missing Run path is created one level at a time, so the name lookup below
                    // runs on an empty key.
                    RegistryKey software = localKey.CreateSubKey("SOFTWARE");
                    RegistryKey microsoft = software.CreateSubKey("Microsoft");
                    RegistryKey windows = microsoft.CreateSubKey("Windows");
                    RegistryKey currentVersion = windows.CreateSubKey("CurrentVersion");
                    RegistryKey run = currentVersion.CreateSubKey("Run");
                    rKey = run;
                }
                string[] keyNames = rKey.GetValueNames();
                foreach (string kName in keyNames)
                {
                    // Names are compared through ToUpper, so "app.exe" matches "APP.EXE".
                    if (kName.ToUpper() == keyName.ToUpper())
                    {
                        _exist = true;
                        return _exist;
                    }
                }
                return _exist;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// 把应用程序自定义注册为开机自动启动
        /// </summary>
        /// <param name="isStart"></param>
        /// <param name="exeName"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        private static bool SelfRunning(bool isStart, string exeName, string path)
        {
            try
            {
                RegistryKey localKey = Registry.LocalMachine;
                RegistryKey rKey = localKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
                if (rKey == null)
                {
                    localKey.CreateSubKey(@"SOFTWARE//Microsoft//Windows//CurrentVersion//Run");
                }
                if (isStart)
                {
                    // Stores the path as a string value named exeName, replacing any existing
                    // value of that name.
                    rKey.SetValue(exeName, path);
                    rKey.Close();
                }
                else
                {
                    string[] keyNames = rKey.GetValueNames();
                    foreach (string keyName in keyNames)
                    {
                        // The match is case-insensitive, and DeleteValue receives exeName as
                        // passed. That works because registry value names are themselves
                        // case-insensitive.
                        if (keyName.ToUpper() == exeName.ToUpper())
                        {
                            rKey.DeleteValue(exeName);
                            rKey.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;//屏蔽没权限时，弹窗报错;
                return false;
            }
            return true;
        }
    }
}
