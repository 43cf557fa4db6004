/*
 * Keeps one hardware driver installed for an area. The area's "DR" software record from
 * SoftWareBiz names the expected driver through the first segment of RegistryLoc, and
 * FindExistDriver lists the installed drivers from the machine's uninstall registry entries.
 * IfDriverPrepare only reports whether work is needed. PrepareDriver uninstalls every other listed
 * driver, installs or reinstalls the expected one from a local folder or a download, then reads
 * the registry again. On success the driver's install location is stored in
 * GlobalCache.Instance.CurDriverPath.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using TalmeLia.Bizlogic.Common;
using TalmeLia.Bizlogic.Entity;
using TalmeLia.Bizlogic.Model;
using Alvorio.KF11b.Bizlogic.Util;
using Microsoft.Win32;

namespace TalmeLia.Bizlogic.Project
{
    public class EpDriver
    {
        //获取当前所有驱动
        public static bool IfDriverPrepare(string areaCode)
        {
            //一体机后台配置的驱动信息确认
            SoftWare softinfo = SoftWareBiz.GetSoftInfoByCondition(areaCode, "DR");
            if (softinfo == null)
            {
                Log.Write2LogFiles("准备驱动失败：一体机后台没有配置该地区驱动信息！");
                return false;
            }
            //获取软件信息
            string softOnlyCode = softinfo.RegistryLoc.Split('\\')[0];
            // softOnlyCode is the part of RegistryLoc before the first backslash, so
            // "KeyA\cfg.ini" gives "KeyA", and it is compared case-insensitively with the
            // uninstall key names listed below.
            List<DriverPath> driverPaths = FindExistDriver();

            int drivercount = driverPaths.Count;
            bool Yes = false;
            //如果只存在一个驱动，且为正确的驱动，则跳过所有
            for (int i = 0; i < driverPaths.Count; i++)
            {
                if (driverPaths[i].driverName.Equals(softOnlyCode, StringComparison.OrdinalIgnoreCase))
                {
                    Yes = true;
                    driverPaths.RemoveAt(i);
                }
            }
            // Returns false when the area has no DR record, or when the expected driver was found
            // and no other listed driver is left. Every other case returns true, including when no
            // driver is installed at all, so true means PrepareDriver has work to do.
            if (Yes && driverPaths.Count == 0)
            {
                //如果只存在一个驱动，且驱动存在，退出
                return false;
            }
            return true;
        }
        /// <summary>
        /// 驱动装配
        /// </summary>
        /// <returns></returns>
        public static bool PrepareDriver(string areaCode)
        {
            //一体机后台配置的驱动信息确认
            SoftWare softinfo = SoftWareBiz.GetSoftInfoByCondition(areaCode, "DR");
            if (softinfo == null)
            {
                Log.Write2LogFiles("准备驱动失败：一体机后台没有配置该地区驱动信息！");
                return false;
            }
            // Any exception from the registry, process or file work below is logged and becomes
            // false, so callers see only a bool.
            try
            {
                //获取软件信息
                string softOnlyCode = softinfo.RegistryLoc.Split('\\')[0];
                List<DriverPath> driverPaths = FindExistDriver();

                //如果只存在一个驱动，且为正确的驱动，则跳过所有，即卸载该change
                int drivercount = driverPaths.Count;
                //要安装的驱动
                string installExe = "";
                // The reinstall path is built from the found driver's install location, so
                // "C:\Drv" gives "C:\Drv\Drivers\Install.exe".
                string installLocation = "\\Drivers\\Install.exe";
                for (int i = 0; i < driverPaths.Count; i++)
                {
                    // A matching entry is taken out of the list so that UninstallExistDrivers
                    // removes only the other drivers, while its installer path is kept for a
                    // possible reinstall.
                    if (driverPaths[i].driverName.Equals(softOnlyCode, StringComparison.OrdinalIgnoreCase))
                    {
                        //如果该电脑上已经装了Key驱动，则重新安装下，以免后续会被别的驱动覆盖，导致无注册表，也无法找到驱动文件路径
                        installExe = string.Format("{0}{1}", driverPaths[i].driverInstallLocation, installLocation);
                        driverPaths.RemoveAt(i);
                    }
                }
                // Uninstalling runs before any install, so the expected driver is installed or
                // reinstalled last and its files and registry entry are the ones left.
                UninstallExistDrivers(driverPaths);

                //如果只存在一个驱动，且驱动不存在，则安装驱动
                if (installExe.Equals(""))
                {
                    //安装路径不存在驱动文件
                    string driverDirPath = Application.StartupPath + "\\Drivers\\" + areaCode + "\\";
                    // Local installers are kept per area under the application's Drivers\areaCode
                    // folder; the folder is created first so that listing its files does not
                    // throw.
                    if (!Directory.Exists(driverDirPath))
                    {
                        Directory.CreateDirectory(driverDirPath);
                    }
                    if (Directory.GetFiles(driverDirPath).Length != 0)
                    {
                        // The first file in the folder is taken as the installer and run with /S,
                        // and the call blocks until the installer exits.
                        Process process = Process.Start(Directory.GetFiles(driverDirPath)[0], "/S");
                        process.WaitForExit();
                        if (process != null)
                        {
                            process.Close(); process.Dispose(); process = null;
                        }
                    }
                    else
                    {
                        //从官网下载驱动文件
                        if (NetWorkStatus())
                        {
                            // The download runs on its own thread while this thread polls once a
                            // second until it ends, so PrepareDriver still returns only after the
                            // download. If the download failed, the folder is still empty, the [0]
                            // index below throws, and the outer catch logs it and returns false.
                            Thread th = new Thread(DownloadDriverFormUrl);
                            th.Start(areaCode);
                            while (th.IsAlive)
                            {
                                Thread.Sleep(1000);
                            }
                            Process process = Process.Start(Directory.GetFiles(driverDirPath)[0], "/S");
                            process.WaitForExit();
                            if (process != null)
                            {
                                process.Close(); process.Dispose(); process = null;
                            }
                        }
                        else
                        {
                            // Without network the method shows a message and goes on to the final
                            // check, which cannot find the expected driver, so the call ends in
                            // false.
                            MessageBox.Show("网络不通!");
                        }
                    }
                }
                else
                {
                    //地区编码没变，但是path发生变化；驱动没有卸载成功，导致再安装时无反应
                    if (drivercount > 1)
                    {
                        // drivercount was taken before the expected entry was removed, so a value
                        // above 1 means other drivers were just uninstalled. Only then is the
                        // expected driver reinstalled, and only when its Install.exe still exists.
                        if (File.Exists(installExe))
                        {
                            Process process = Process.Start(installExe, "/S");
                            process.WaitForExit();
                            if (process != null)
                            {
                                process.Close(); process.Dispose(); process = null;
                            }
                        }
                    }
                }
                //最终判断，确认驱动是否安装成功
                List<DriverPath> driverResult = FindExistDriver();
                // Success needs exactly one listed driver, and it must be the expected one; two
                // entries give false even if one of them matches.
                if (driverResult.Count == 1 && driverResult[0].driverName.Equals(softOnlyCode, StringComparison.OrdinalIgnoreCase))
                {
                    // The shared cache is written only on success, so a failed run leaves the
                    // earlier value in place.
                    GlobalCache.Instance.CurDriverPath = driverResult[0].driverInstallLocation;
                    return true;
                }
                else
                {
                    Log.Write2LogFiles("系统自动检测并未完成驱动准备!当前安装驱动数：" + driverResult.Count +
                                       ";注册表位置：" + driverResult[0].driverName + ";需要安装的注册表位置：" + softOnlyCode);
                    return false;
                }
            }
            catch (Exception e)
            {
                Log.Write2LogFiles("准备驱动失败：卸载重装驱动异常！" + e.Message + Environment.NewLine + e.StackTrace);
                return false;
            }
        }
        /// <summary>
        /// 工具网络是否正常
        /// </summary>
        /// <returns></returns>
        private static bool NetWorkStatus()
        {
            // A single ping to a fixed host decides reachability. A reply other than Success, or
            // any exception such as a failed name lookup, gives false.
            try
            {
                Ping ping = new Ping();
                PingReply status = ping.Send("www.bidtool.example");

                if (status.Status != IPStatus.Success)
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
        /// 从官网直接下载驱动
        /// </summary>
        /// <param name="obj"></param>
        private static void DownloadDriverFormUrl(object obj)
        {
            try
            {
                // The thread start argument is the area code, and the area's DR record is looked
                // up again to get its download URL.
                string areaCode = obj.ToString();
                SoftWare info_dr = SoftWareBiz.GetSoftInfoByCondition(areaCode, "DR");
                string downloadUrl = info_dr.DownloadUrl;
                // The local file name is the text after the last '/', so ".../drv/setup.exe" gives
                // "setup.exe"; it is saved into the same per-area folder that PrepareDriver reads.
                string fileName = downloadUrl.Substring(downloadUrl.LastIndexOf("/") + 1);

                string localPath = Application.StartupPath + "\\Drivers\\" + areaCode + "\\" + fileName;
                System.Net.WebClient _WebClient = new System.Net.WebClient();
                _WebClient.DownloadFile(downloadUrl, localPath);
            }
            catch (Exception e)
            {
                // Failures are only logged, and the caller finds out when the folder is still
                // empty.
                Log.Write2LogFiles("下载驱动失败！" + e.Message + Environment.NewLine + e.StackTrace);
            }
        }

        /// <summary>
        /// 查找已安装的工具驱动
        /// </summary>
        /// <returns></returns>
        private static List<DriverPath> FindExistDriver()
        {
            // Scans one uninstall key under HKLM; on a 64-bit OS the WOW6432Node path is used,
            // which is where 32-bit installers register.
            List<DriverPath> driverPath = new List<DriverPath>();
            string strkey = "";
            RegistryKey currentKey = Registry.LocalMachine;
            // 判断当前系统是32位还是64位
            strkey = string.Format("{0}{1}{2}", @"SOFTWARE\",
                System.Environment.Is64BitOperatingSystem ? @"WOW6432Node\" : "",
                @"Microsoft\Windows\CurrentVersion\Uninstall");
            RegistryKey subKey = currentKey.OpenSubKey(strkey, true);
            foreach (String keyName in subKey.GetSubKeyNames())
            {
                // Matches any key name containing "DetectionTool2", or equal to one of five fixed
                // driver names, all case-insensitively; the key name becomes driverName, which
                // callers compare with softOnlyCode.
                if (keyName.IndexOf("DetectionTool2", StringComparison.OrdinalIgnoreCase) >= 0 || keyName.Equals("Alvorio driver For XY", StringComparison.OrdinalIgnoreCase) ||
                    keyName.Equals("Alvorio driver For XX", StringComparison.OrdinalIgnoreCase) || keyName.Equals("Alvorio driver For GS", StringComparison.OrdinalIgnoreCase) ||
                    keyName.Equals("Alvorio driver For DF", StringComparison.OrdinalIgnoreCase) || keyName.Equals("Alvorio driver For ZK", StringComparison.OrdinalIgnoreCase))
                { 
                    RegistryKey keyname = subKey.OpenSubKey(keyName);
                    //获取卸载程序的路径
                    string unins = keyname.GetValue("UninstallString").ToString().Replace("\"", "");
                    //获取驱动安装的地址
                    string insL = keyname.GetValue("InstallLocation").ToString();
                    // Each entry records the key name, the uninstall command with its quotes
                    // removed so Process.Start can take it as a file name, and InstallLocation,
                    // which PrepareDriver uses to build the reinstall path.
                    driverPath.Add(new DriverPath(keyName, unins, insL));
                }
            }
            return driverPath;
        }

        /// <summary>
        /// 卸载所有工具驱动
        /// </summary>
        /// <param name="uninstall"></param>
        private static void UninstallExistDrivers(List<DriverPath> uninstall)
        {
            // bOld is set once an entry in the list is an old driver and is never reset, so the
            // old-driver cleanup runs for that entry and for every later one.
            bool bOld = false;
            foreach (DriverPath diverpath in uninstall)
            {
                string driverAreaCode = diverpath.driverName;
                if (diverpath.driverName.Equals("Alvorio driver For XY") ||
                diverpath.driverName.Equals("Alvorio driver For XX") ||
                diverpath.driverName.Equals("Alvorio driver For GS") ||
                diverpath.driverName.Equals("Alvorio driver For DF") || 
                diverpath.driverName.Equals("DetectionTool2HNXZCA") || 
                diverpath.driverName.Equals("Alvorio driver For ZK"))
                {
                    bOld = true;
                }
                //如果存在江苏的老驱动，则卸载（因为存在aicloader老虎狗）
                if (bOld)
                {
                    UninstallOldDriver();
                }
                //都符合要求，则不管，不符合，则卸载替换
                string InstallCmd = diverpath.driverUninstallString;
                // Each uninstaller runs silently with /S and is waited for in turn, so drivers are
                // removed one after another.
                var process = Process.Start(InstallCmd, "/S");
                process.WaitForInputIdle();
                process.WaitForExit();
                if (process != null)
                {
                    process.Close(); process.Dispose(); process = null;
                }
            }
        }


        /// <summary>
        /// 卸载老的驱动
        /// </summary>
        private static void UninstallOldDriver()
        {
            // The old uninstallers are looked for under Program Files (x86) on a 64-bit OS and
            // under Program Files otherwise.
            string pf = Environment.Is64BitOperatingSystem ?
            Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86).ToString() :
            Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles).ToString();

            string installCmdIs = string.Format(pf + @"\iSignature_V8\Uninstall.exe");
            //支持Auklet的老驱动
            string installCmdAu = string.Format(pf + @"\XACA\UniClient\unins000.exe");
            if (File.Exists(installCmdIs)) Process.Start(installCmdIs, "-a\"iSignature 8.0\"");
            int timeout = 0;
            // The process list is read only once, so if any process named Uninstall was running at
            // that moment the loop waits a fixed four rounds of 2 seconds (8 seconds), and
            // otherwise it does not wait at all.
            Process[] psl = Process.GetProcessesByName("Uninstall");
            while (psl.Length != 0 && timeout < 4)
            {
                timeout++;
                Thread.Sleep(2000);
            }
            RegistryKey rk = Registry.LocalMachine;
            RegistryKey rk3 = rk.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\iSignature 8.0", true);
            // The uninstall entry is deleted from both the native view and the WOW6432Node view;
            // false means a missing key raises no error.
            rk.DeleteSubKeyTree(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\iSignature 8.0", false);
            rk3 = rk.OpenSubKey(@"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\iSignature 8.0", true);
            rk.DeleteSubKeyTree(@"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\iSignature 8.0", false);
            rk.Close();
            // The second old uninstaller is started with /verysilent and is not waited for.
            if (File.Exists(installCmdAu)) Process.Start(installCmdAu, "/verysilent");
            Log.Write2LogFiles("老驱动卸载完成！");
        }
        
    }
}
