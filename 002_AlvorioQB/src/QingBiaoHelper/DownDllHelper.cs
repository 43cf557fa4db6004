/*
 * Keeps locally installed tool libraries in step with versions offered by remote services. Each
 * downloader reads the file version of a DLL under the application base directory and gets a
 * server version. Only when CompareVersion reports the server version as newer does it decode a
 * Base64 package, write it as a zip, extract it and delete the zip. DownloadDll runs four of these
 * in a fixed order and advances a progress bar after each one. Every downloader catches and logs
 * its own exceptions, so one failure does not stop the rest. The province download needs
 * GlobalQingBiao.gInfo and gPro filled before it runs.
 */
using DSkin.Controls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoService;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.QB.QingBiaoModel;

namespace Alvorio.QB.QingBiaoHelper
{
    public class DownDllHelper
    {
        /// <summary>
        /// Each step runs its download first and only then moves the bar to that step's percentage
        /// and message. The separate try blocks keep a failure in one progress update from skipping
        /// the later downloads.
        /// </summary>
        public static void DownloadDll(DSkinProgressBar bar, DSkinLabel msgLb, DSkinLabel percentLb)
        {
            // One FormControlShow instance is reused for all four progress updates.
            FormControlShow frmShow = new FormControlShow();
            try
            {
                DownPingBiaoQingBiao();
                frmShow.SetProgressBar(bar, msgLb, percentLb, 20, "正在下载和安【评标工具】...");
            }
            catch (Exception e)
            {
                Log.Write2LogFiles("【评标工具】下载异常" + e.Message + Environment.NewLine + e.StackTrace);
            }

            try
            {
                DownZTBCore();
                frmShow.SetProgressBar(bar, msgLb, percentLb, 30, "正在下载和安装【评标工具核心包】...");
            }
            catch (Exception e)
            {
                Log.Write2LogFiles("【评标工具核心包】下载异常" + e.Message + Environment.NewLine + e.StackTrace);
            }
            try
            {
                DownAlvorioXSDCheck();
                frmShow.SetProgressBar(bar, msgLb, percentLb, 40, "正在下载和安装【电子标书检测工具】...");
            }
            catch (Exception e)
            {
                Log.Write2LogFiles("【电子标书检测工具】下载异常" + e.Message + Environment.NewLine + e.StackTrace);
            }
            try
            {
                DownQDPDFWriterDlg();
                frmShow.SetProgressBar(bar, msgLb, percentLb, 40, "正在下载和安装【清标工具库(安标)】...");
            }
            catch (Exception e)
            {
                Log.Write2LogFiles("【清标工具库(安标)】下载异常" + e.Message + Environment.NewLine + e.StackTrace);
            }
            
        }

        /// <summary>
        /// Takes the first entry in gInfo.listQingBiaoInfo whose AreaCode matches gPro.AreaCode.
        /// Its DllVersion is compared with the local Alvorio.QDPDFWriterDlg.dll under that area's
        /// 内置DLL folder. Unlike the other downloaders it sends a single request, because the
        /// version comes from the preloaded configuration, and the reply can carry several
        /// packages.
        /// </summary>
        public static void DownQDPDFWriterDlg()
        {
            //获取省份版本的diffdll
            try
            {
                var infoPro = GlobalQingBiao.gInfo.listQingBiaoInfo.Where(p => p.AreaCode == GlobalQingBiao.gPro.AreaCode).FirstOrDefault();
                // Without a matching province entry there is nothing to compare, so the method
                // logs and returns without contacting the service.
                if (infoPro == null) { 
                    Log.Write2LogFiles("未获取到【清标工具库】省份配置");
                    return;
                }
                string localVersion = GetVersion(AppDomain.CurrentDomain.BaseDirectory + $@"\{infoPro.AreaCode}\内置DLL\Alvorio.QDPDFWriterDlg.dll");
                // Example: a configured "V1.0.3" against a local "1.0.2" has the V stripped,
                // compares 1.0.3 > 1.0.2 and downloads. An equal version skips the request.
                if (CompareVersion(infoPro.DllVersion, localVersion))
                {
                    Service_DownQB serve = new Service_DownQB(new Dictionary<string, object>()
                    {
                        { "QB_UserID",infoPro.AreaCode}
                    });
                    // .Result blocks until the request finishes. A faulted task rethrows here as
                    // an AggregateException, which the outer catch logs.
                    if (serve.GetTask().Result)
                    {
                        // Every package reuses the same zip path. Each one is written, extracted
                        // and deleted before the next is decoded, so no package overwrites
                        // another's archive before it is extracted.
                        foreach (var item in serve.DllInfos)
                        {
                            var file = Convert.FromBase64String(item.Base64);
                            string zipPath = AppDomain.CurrentDomain.BaseDirectory + $@"\{infoPro.AreaCode}\内置DLL.zip";
                            // The area folder must exist before WriteAllBytes, which throws if the
                            // target directory is missing. CreateDirectory does nothing when the
                            // folder already exists.
                            Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + $@"\{infoPro.AreaCode}");
                            File.WriteAllBytes(zipPath, file);
                            // Extraction targets the base directory, not the area folder, so where
                            // the files land depends on the paths stored inside the archive.
                            ZipFile.UnZipFile(zipPath, AppDomain.CurrentDomain.BaseDirectory + "\\", "");
                            File.Delete(zipPath);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Write2LogFiles("【清标工具库】下载异常" + e.Message + Environment.NewLine + e.StackTrace);
            }
        }

        /// <summary>
        /// 【评标工具】下载
        /// </summary>
        public static void DownPingBiaoQingBiao()
        {
            try
            {
                // This first request, flagged with isWithOutCnt = "1", is used only for its
                // PingBiaoQingBiaoVersion. The package content is read from the second request.
                Service_DownPingBiaoQingBiao serve = new Service_DownPingBiaoQingBiao(new Dictionary<string, object>());
                serve.isWithOutCnt = "1";
                string localVersion = GetVersion(AppDomain.CurrentDomain.BaseDirectory + "\\Alvorio.PingBiao.QingBiao.dll");
                //判断需要下载
                if (serve.GetTask().Result && CompareVersion(serve.PingBiaoQingBiaoVersion, localVersion))
                {
                    // A fresh instance with the flag cleared fetches the package. The && above
                    // makes this run only after the version request succeeded and the server
                    // version proved newer.
                    serve = new Service_DownPingBiaoQingBiao(new Dictionary<string, object>());
                    serve.isWithOutCnt = "";
                    if (serve.GetTask().Result)
                    {
                        var PingBiaoQingBiaoInfo = Convert.FromBase64String(serve.PingBiaoQingBiaoInfo);
                        File.WriteAllBytes(AppDomain.CurrentDomain.BaseDirectory + "\\评标工具.zip", PingBiaoQingBiaoInfo);//下载
                        ZipFile.UnZipFile(AppDomain.CurrentDomain.BaseDirectory + "\\评标工具.zip", AppDomain.CurrentDomain.BaseDirectory, "");//解压
                        File.Delete(AppDomain.CurrentDomain.BaseDirectory + "\\评标工具.zip");//删除包
                    }
               }
            }
            catch (Exception e)
            {
                Log.Write2LogFiles("【评标工具】下载异常" + e.Message + Environment.NewLine + e.StackTrace);
            }
        }

        /// <summary>
        /// 【清标工具核心库】下载
        /// </summary>
        public static void DownZTBCore()
        {
            try
            {
                // Uses the same two-request pattern as DownPingBiaoQingBiao, checked against
                // Alvorio.ZTB.Core.dll with ZTBCoreVersion and ZTBCoreInfo.
                Service_DownZTBCore serve = new Service_DownZTBCore(new Dictionary<string, object>());
                serve.isWithOutCnt = "1";
                string localVersion = GetVersion(AppDomain.CurrentDomain.BaseDirectory + "\\Alvorio.ZTB.Core.dll");
                if (serve.GetTask().Result && CompareVersion(serve.ZTBCoreVersion, localVersion))
                {
                    serve = new Service_DownZTBCore(new Dictionary<string, object>());
                    serve.isWithOutCnt = "";
                    if (serve.GetTask().Result)
                    {
                        var ZTBCoreInfo = Convert.FromBase64String(serve.ZTBCoreInfo);
                        File.WriteAllBytes(AppDomain.CurrentDomain.BaseDirectory + "\\ZTBCore.zip", ZTBCoreInfo);
                        ZipFile.UnZipFile(AppDomain.CurrentDomain.BaseDirectory + "\\ZTBCore.zip", AppDomain.CurrentDomain.BaseDirectory, "");
                        File.Delete(AppDomain.CurrentDomain.BaseDirectory + "\\ZTBCore.zip");
                    }
                }
            }
            catch (Exception e)
            {
                Log.Write2LogFiles("【清标工具核心库】下载异常" + e.Message + Environment.NewLine + e.StackTrace);
            }
        }

        /// <summary>
        /// 【电子标书检测工具】下载
        /// </summary>
        public static void DownAlvorioXSDCheck()
        {
            try
            {
                // Uses the same two-request pattern, checked against AlvorioXSDCheck.dll with
                // XSDVersion and XSDInfo. The package is extracted over the base directory.
                Service_DownXSD serve = new Service_DownXSD(new Dictionary<string, object>());
                serve.isWithOutCnt = "1";
                string localVersion = GetVersion(AppDomain.CurrentDomain.BaseDirectory + "\\AlvorioXSDCheck.dll");
                //判断需要下载
                if (serve.GetTask().Result && CompareVersion(serve.XSDVersion, localVersion))
                {
                    serve = new Service_DownXSD(new Dictionary<string, object>());
                    serve.isWithOutCnt = "";
                    if (serve.GetTask().Result)
                    {
                        var AlvorioXSDCheckInfo = Convert.FromBase64String(serve.XSDInfo);
                        File.WriteAllBytes(AppDomain.CurrentDomain.BaseDirectory + "\\Alvorio.XSDCheckCore.zip", AlvorioXSDCheckInfo);//下载
                        ZipFile.UnZipFile(AppDomain.CurrentDomain.BaseDirectory + "\\Alvorio.XSDCheckCore.zip", AppDomain.CurrentDomain.BaseDirectory, "");//解压
                        File.Delete(AppDomain.CurrentDomain.BaseDirectory + "\\Alvorio.XSDCheckCore.zip");//删除包
                    }
                }
            }
            catch (Exception e)
            {
                Log.Write2LogFiles("【电子标书检测工具】下载异常" + e.Message + Environment.NewLine + e.StackTrace);
            }
        }

        /// <summary>
        /// 【清标工具库(安标)】下载
        /// </summary>
        public static void DownQBToolAnBiao(string areaCode)
        {
            try
            {
                // The same dictionary, carrying the area code as QB_UserID, goes to both the
                // version request and the content request, so both target one area. The local
                // version is still read from DataService.dll in the base directory, whatever the
                // area.
                Dictionary<string, object> dic = new Dictionary<string, object>()
                {
                    { "QB_UserID",areaCode},
                };
                Service_DownQBToolAnBiao serve = new Service_DownQBToolAnBiao(dic);
                serve.isWithOutCnt = "1";
                string localVersion = GetVersion(AppDomain.CurrentDomain.BaseDirectory + "\\DataService.dll");
                //判断需要下载
                if (serve.GetTask().Result && CompareVersion(serve.AnBiaoVersion, localVersion))
                {
                    serve = new Service_DownQBToolAnBiao(dic);
                    serve.isWithOutCnt = "";
                    if (serve.GetTask().Result)
                    {
                        var anBiaoInfo = Convert.FromBase64String(serve.AnBiaoInfo);
                        File.WriteAllBytes(AppDomain.CurrentDomain.BaseDirectory + "\\DataService.zip", anBiaoInfo);
                        ZipFile.UnZipFile(AppDomain.CurrentDomain.BaseDirectory + "\\DataService.zip", AppDomain.CurrentDomain.BaseDirectory, "");
                        File.Delete(AppDomain.CurrentDomain.BaseDirectory + "\\DataService.zip");
                    }
                }
            }
            catch (Exception e)
            {
                Log.Write2LogFiles("【清标工具库(安标)】下载异常" + e.Message + Environment.NewLine + e.StackTrace);
            }
        }

        /// <summary>  
        /// 获取文件详细属性中的版本信息  
        /// </summary>  
        /// <param name="path">文件全路径及文件名</param>  
        /// <returns>文件详细属性中版本信息</returns>  
        public static string GetVersion(string path)
        {
            string version;

            // A missing file reports "0.0.1", so any higher server version triggers a download. An
            // existing file without version resources gives a null FileVersion, which
            // CompareVersion also treats as needing a download.
            if (File.Exists(path))
            {
                version = FileVersionInfo.GetVersionInfo(path).FileVersion;
                return version;
            }

            return "0.0.1";

        }

        /// <summary>
        /// Returns true when v1Num should replace v2Num. In every call here the first argument is
        /// the server version and the second the local one.
        /// </summary>
        public static bool CompareVersion(string v1Num, string v2Num)
        {
            bool res;
            //如果为空
            try
            {
                // An empty or null version on either side counts as newer. A missing server
                // version or an unreadable local version therefore still forces a download.
                if (string.IsNullOrEmpty(v1Num))
                {
                    return res = true;
                }
                if (string.IsNullOrEmpty(v2Num))
                {
                    return res = true;
                }
                // Both letter cases of v are removed anywhere in the string, so "v2.3.1" becomes
                // "2.3.1" before parsing.
                v1Num = v1Num.Replace("v", "").Replace("V", "");
                v2Num = v2Num.Replace("V", "").Replace("v", "");
                //比較
                System.Version version1 = new Version(v1Num);
                System.Version version2 = new Version(v2Num);
                // System.Version ranks a missing part below zero. "1.2.0" against "1.2" returns
                // true, while "1.2" against "1.2.0" returns false.
                if (version1 > version2)
                    res = true;
                else
                    res = false;
            }
            catch
            {
                // Text that Version cannot parse, such as a single number "3" or "1.a", lands here
                // and yields false, so the download is skipped.
                res = false;
            }
            return res;
        }


    }
}
