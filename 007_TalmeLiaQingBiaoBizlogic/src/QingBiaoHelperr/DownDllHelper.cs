/*
 * Keeps several local DLLs up to date from remote services: when the service reports a newer
 * version than the file on disk, it downloads a base64-encoded zip, writes it to disk, extracts it
 * and deletes the zip. DownPingBiaoQingBiao, DownZTBCore and DownAlvorioXSDCheck use two service
 * calls. The first, with isWithOutCnt set to "1", supplies the remote version. Only when that
 * version is newer does a fresh instance with isWithOutCnt set to empty fetch the content field.
 * DownQDPDFWriterDlg instead takes the remote version from the cached area list in GlobalQingBiao.
 * Each public method catches and logs its own exceptions, so callers never see a failure.
 */
using Alvorio.KF11b.Bizlogic.Util;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using TalmeLia.QingBiao.Bizlogic.QingBiaoService;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoHelperr
{
    public class DownDllHelper
    {

        /// <summary>
        /// Takes the first area whose AreaCode matches, compares its DllVersion with
        /// Data\Area\&lt;code&gt;\QDPDFWriterDlg.dll and, if the remote version is newer, unpacks
        /// every entry of DllInfos; an unknown area code only writes a log line.
        /// </summary>
        public static void DownQDPDFWriterDlg(string areaCode)
        {
            try
            {
                var area = GlobalQingBiao.gInfo.listQingBiaoInfo.Where(p => p.AreaCode == areaCode).FirstOrDefault();
                if (area != null)
                {
                    var cversion = GetVersion(AppDomain.CurrentDomain.BaseDirectory + "Data\\Area\\" + area.AreaCode + "\\QDPDFWriterDlg.dll");

                    if (CompareVersion(area.DllVersion, cversion))
                    {
                        Service_DownQB QBService = new Service_DownQB(new Dictionary<string, object>() { { "AreaCode", area.AreaCode } });
                        // Result blocks until the task finishes; a faulted task throws here and
                        // ends in the catch below.
                        if (QBService.GetTask().Result)
                        {
                            foreach (var info in QBService.DllInfos)
                            {
                                var base64str = info.Base64;
                                var bytes = Convert.FromBase64String(base64str);
                                // Every entry reuses one zip path, e.g. area "X1" gives
                                // Data\Area\X1.zip, which is written, extracted into Data\Area and
                                // deleted before the next entry, so entries do not clash.
                                var path = AppDomain.CurrentDomain.BaseDirectory + "Data\\Area\\" + area.AreaCode + ".zip";
                                File.WriteAllBytes(path, bytes);
                                Alvorio.ZTBIntelligentEvaluation.Common.ZipFile.UnZipFile(path, AppDomain.CurrentDomain.BaseDirectory + "Data\\Area", "");
                                File.Delete(path);
                            }
                        }
                    }
                }
                else
                {
                    Log.Write2LogFiles("初始化清标失败");
                }

            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("初始化清标失败--下载QDPDFWriterDlg失败：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        public static void DownPingBiaoQingBiao()
        {
            try
            {
              

                Service_DownPingBiaoQingBiao cntService = new Service_DownPingBiaoQingBiao(new Dictionary<string, object>() );
                cntService.isWithOutCnt = "1";
                var cversion = GetVersion(AppDomain.CurrentDomain.BaseDirectory + "Alvorio.PingBiao.QingBiao.dll");
                // The && short-circuits, so PingBiaoQingBiaoVersion is compared only after the
                // first call returned true.
                if (cntService.GetTask().Result&&CompareVersion(cntService.PingBiaoQingBiaoVersion, cversion))
                {
                    // A new instance is built for the content call rather than reusing the version
                    // call's instance.
                    cntService = new Service_DownPingBiaoQingBiao(new Dictionary<string, object>() );
                    cntService.isWithOutCnt = "";
                    if (cntService.GetTask().Result)
                    {
                        var base64str = cntService.PingBiaoQingBiaoInfo;
                        var bytes = Convert.FromBase64String(base64str);
                        var path = AppDomain.CurrentDomain.BaseDirectory + "Alvorio.PingBiao.QingBiao.zip";
                        File.WriteAllBytes(path, bytes);
                        // UnZipFile logs its own failures and returns normally, so the zip below
                        // is deleted even when extraction failed.
                        UnZipFile(path, AppDomain.CurrentDomain.BaseDirectory, "");
                        File.Delete(path);
                    }
                }

              
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("初始化清标失败--下载PingBiaoQingBiao失败：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }


        public static void DownZTBCore()
        {
            try
            {
                Service_DownZTBCore cntService = new Service_DownZTBCore(new Dictionary<string, object>());
                cntService.isWithOutCnt = "1";
                var cversion = GetVersion(AppDomain.CurrentDomain.BaseDirectory + "Alvorio.ZTB.Core.dll");
              
                // Same two-step pattern as DownPingBiaoQingBiao, with ZTBCoreVersion deciding
                // whether ZTBCoreInfo is fetched.
                if (cntService.GetTask().Result && CompareVersion(cntService.ZTBCoreVersion, cversion))
                {
                    cntService = new Service_DownZTBCore(new Dictionary<string, object>() );
                    cntService.isWithOutCnt = "";
                    if (cntService.GetTask().Result)
                    {
                        var base64str = cntService.ZTBCoreInfo;
                        var bytes = Convert.FromBase64String(base64str);
                        var path = AppDomain.CurrentDomain.BaseDirectory + "Alvorio.ZTB.Core.zip";
                        File.WriteAllBytes(path, bytes);
                        UnZipFile(path, AppDomain.CurrentDomain.BaseDirectory, "");
                        File.Delete(path);
                    }
                }


            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("初始化清标失败--下载ZTBCore失败：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }



        public static void DownAlvorioXSDCheck()
        {
            try
            {


                Service_DownXSD cntService = new Service_DownXSD(new Dictionary<string, object>());
                cntService.isWithOutCnt = "1";
                var cversion = GetVersion(AppDomain.CurrentDomain.BaseDirectory + "AlvorioXSDCheck.dll");
                // Same two-step pattern, with XSDVersion deciding whether XSDInfo is fetched and
                // unpacked into the base directory.
                if (cntService.GetTask().Result && CompareVersion(cntService.XSDVersion, cversion))
                {
                    cntService = new Service_DownXSD(new Dictionary<string, object>());
                    cntService.isWithOutCnt = "";
                    if (cntService.GetTask().Result)
                    {
                        var base64str = cntService.XSDInfo;
                        var bytes = Convert.FromBase64String(base64str);
                        var path = AppDomain.CurrentDomain.BaseDirectory + "AlvorioXSDCheck.zip";
                        File.WriteAllBytes(path, bytes);
                        UnZipFile(path, AppDomain.CurrentDomain.BaseDirectory, "");
                        File.Delete(path);
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("初始化清标失败--下载EpointXSDCheck失败：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

       public static string GetVersion(string path)
        {
            if (File.Exists(path))
            {
                return FileVersionInfo.GetVersionInfo(path).FileVersion;
            }
            return "0.0.0.0";
        }

       /// <summary>
       /// Returns true only when v1Num is strictly greater than v2Num. ASCII and full-width commas
       /// become dots, so "1,2,0,5" parses as 1.2.0.5. Parts compare numerically: "1.10" beats
       /// "1.9". Equal versions give false. Null or unparseable input also gives false, which means
       /// no download.
       /// </summary>
       public static bool CompareVersion(string v1Num, string v2Num)
        {
            try
            {
                v1Num = v1Num.Replace(",", ".").Replace("，", ".");
                v2Num = v2Num.Replace(",", ".").Replace("，", ".");
                System.Version v1 = new System.Version(v1Num);
                System.Version v2 = new System.Version(v2Num);
                if (v1 > v2)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }


        }

       /// <summary>
       /// Reads the whole zip into memory and writes each entry under unzipPath, creating folders
       /// as needed; the password is applied only when non-empty.
       /// </summary>
       public static void UnZipFile(string zipFile,string unzipPath,string password="")
        {
            try
            {
                if (!Directory.Exists(unzipPath))
                {
                    Directory.CreateDirectory(unzipPath);
                }

                // ZipStrings.CodePage is static, so setting GBK here changes entry-name decoding
                // for every later SharpZipLib use in the process.
                ZipStrings.CodePage = Encoding.GetEncoding("gbk").CodePage;

                //Let it be constructed around a Stream
                ZipInputStream zipinputstream = new ZipInputStream(new MemoryStream(File.ReadAllBytes(zipFile)));

                if (!string.IsNullOrEmpty(password))
                {
                    zipinputstream.Password = password;
                }

                ZipEntry theEntry;

                // A trailing separator is appended so the prefix check below cannot accept a
                // sibling such as C:\app2 when the base is C:\app.
                string baseDir = Path.GetFullPath(unzipPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;

                while ((theEntry = zipinputstream.GetNextEntry()) != null)
                {
                    string entryPath = Path.GetFullPath(unzipPath + Path.DirectorySeparatorChar + theEntry.Name);
                    // Entries whose full path resolves outside the base, e.g. "..\x.dll", are
                    // skipped.
                    if (!entryPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    string directoryName = Path.GetDirectoryName(entryPath);
                    // Directory entries (names ending in a slash) give an empty file name and only
                    // get their folder created.
                    string fileName = Path.GetFileName(theEntry.Name);
                    if (!Directory.Exists(directoryName))
                    {
                        Directory.CreateDirectory(directoryName);
                    }

                    if (fileName != String.Empty)
                    {
                        // File.Create truncates an existing file of the same name, so extracted
                        // files replace the old ones.
                        using (FileStream streamWriter = File.Create(entryPath))
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                // Copies in 2048-byte chunks until Read returns 0 at the end of
                                // the current entry.
                                size = zipinputstream.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }

                        }
                    }

                }
         
            }
            catch (Exception ex)
            {
                // Files extracted before a failure stay on disk; the error is logged, not
                // rethrown.
                Log.Write2LogFiles("初始化清标失败--解压文件失败：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }



    }
}
