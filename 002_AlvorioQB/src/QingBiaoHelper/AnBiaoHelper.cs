/*
 * Builds JSON requests for the "AnBiao" component's "AnBiaoMain" entry and sends them through
 * ReflectionFunction. Each wrapper fills an AnBiaoJson with the target method name, the area code
 * (put in both XiaQuCode and DQArea), the unit name from GlobalQingBiao.gPro, and the result of
 * GetAnBiaoFormatPath. The error-count path runs GetAnBiaoErrCnt → GetTecDocFile →
 * GetAnBiaoFilePath, which checks the format file and may unzip an archive, and then
 * GetCheckListResult. Matching errors are appended to the shared GlobalQingBiao.gDate list, and
 * ErrCnt is set from that list.
 */
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System;
using Newtonsoft.Json;
using Alvorio.ZTBIntelligentEvaluation.Common;
using System.Linq;
using Alvorio.QB.AnBiaoBizlogic;
using Alvorio.QB.ZLGLEntity;

namespace Alvorio.QB.QingBiaoHelper
{
    public  class AnBiaoHelper
    {
        /// <summary>
        /// 安标清标清单总数（数量文件所在总文件夹数量）
        /// </summary>
        /// <returns></returns>
        public static string GetCheckListCount()
        {
            ReflectionFunction fun = new ReflectionFunction();
            string objJson =JsonConvert.SerializeObject( new AnBiaoJson()
            {
               MethodName="GetCheckListCount"
               ,XiaQuCode=GlobalQingBiao.gPro.AreaCode
               ,DQArea=GlobalQingBiao.gPro.AreaCode
               ,DanWeiName=GlobalQingBiao.gPro.DWName
               , anbiaoFormatPath=(GetAnBiaoFormatPath())
            });
            // The string returned by the reflected AnBiaoMain call is passed back unchanged; this
            // helper does not parse it.
            return fun.GetInvokeMethod("AnBiao", "AnBiaoMain", objJson);
        }

        /// <summary>
        /// 获取清标清单（返回格式化数据）
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string,string> GetCheckList()
        {
            ReflectionFunction fun = new ReflectionFunction();
            string objJson = JsonConvert.SerializeObject(new AnBiaoJson()
            {
                MethodName = "GetCheckList",
                XiaQuCode = GlobalQingBiao.gPro.AreaCode,
                DQArea = GlobalQingBiao.gPro.AreaCode,
                DanWeiName = GlobalQingBiao.gPro.DWName,
                   anbiaoFormatPath = GetAnBiaoFormatPath()
            });

            // GetInvokeMethod_List is the variant that yields a key/value dictionary rather than a
            // single string.
            return fun.GetInvokeMethod_List("AnBiao", "AnBiaoMain", objJson);
        }

        /// <summary>
        /// 获取清标要求清单（返回格式化数据）
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetCheckListRequirement()
        {
            ReflectionFunction fun = new ReflectionFunction();
            string objJson = JsonConvert.SerializeObject(new AnBiaoJson()
            {
                MethodName = "GetCheckListRequirement",
                XiaQuCode = GlobalQingBiao.gPro.AreaCode,
                DQArea = GlobalQingBiao.gPro.AreaCode,
                DanWeiName = GlobalQingBiao.gPro.DWName,
                   anbiaoFormatPath = GetAnBiaoFormatPath()
            });
            return fun.GetInvokeMethod_List("AnBiao", "AnBiaoMain", objJson);
        }


        /// <summary>
        /// 获取清标清单结果（返回格式化数据）
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetCheckListResult(string[] anBiaoFilePath)
        {
            ReflectionFunction fun = new ReflectionFunction();
            // filePath carries the document paths to check; GetAnBiaoErrCnt supplies the array
            // produced by GetTecDocFile.
            string objJson = JsonConvert.SerializeObject(new AnBiaoJson()
            {
                MethodName = "GetCheckListResult",
                XiaQuCode = GlobalQingBiao.gPro.AreaCode,
                DQArea = GlobalQingBiao.gPro.AreaCode,
                DanWeiName = GlobalQingBiao.gPro.DWName,
                filePath = anBiaoFilePath,
                anbiaoFormatPath = GetAnBiaoFormatPath()
            });
     
            return fun.GetInvokeMethod_List("AnBiao", "AnBiaoMain", objJson);
        }

        public static string YHWordFormat(string file)
        {
            ReflectionFunction fun = new ReflectionFunction();
            string objJson = JsonConvert.SerializeObject(new AnBiaoJson()
            {
                MethodName = "YHWordFormat",
                XiaQuCode = GlobalQingBiao.gPro.AreaCode,
                DQArea = GlobalQingBiao.gPro.AreaCode,
                DanWeiName = GlobalQingBiao.gPro.DWName,
                   file=file,
                anbiaoFormatPath = GetAnBiaoFormatPath()
            });
            return fun.GetInvokeMethod("AnBiao", "AnBiaoMain", objJson);
        }

        public static string isAnbiaoFormatFileExist()
        {
            ReflectionFunction fun = new ReflectionFunction();
            string objJson = JsonConvert.SerializeObject(new AnBiaoJson()
            {
                MethodName = "isAnbiaoFormatFileExist",
                XiaQuCode = GlobalQingBiao.gPro.AreaCode,
                DQArea = GlobalQingBiao.gPro.AreaCode,
                DanWeiName = GlobalQingBiao.gPro.DWName,
                anbiaoFormatPath = GetAnBiaoFormatPath()
            });
            // GetAnBiaoFilePath treats an empty string from this call as meaning the format file
            // exists, and any other text as failure.
            return fun.GetInvokeMethod("AnBiao", "AnBiaoMain", objJson);
        }

        /// <summary>
        /// 解压缩标书规范文档存放路径
        /// </summary>
        /// <returns></returns>
        public static string GetAnBiaoFormatPath()
        {
            string anBiaoFilePath = GlobalQingBiao.gPro.AnBiaoFormatPath;
            // For areas 450100 and 450900 the path is rebuilt under the application base directory
            // and written back to gPro, so later reads of gPro.AnBiaoFormatPath see it too. For
            // example, area 450900 gives BaseDirectory + 标书规范\450900\. All other areas get the
            // stored value unchanged.
            if (GlobalQingBiao.gPro.AreaCode == "450100" || GlobalQingBiao.gPro.AreaCode == "450900")
            {
                //解压路径为：zip解压->Progarm Files->推送地址文件夹
                GlobalQingBiao.gPro.AnBiaoFormatPath = AppDomain.CurrentDomain.BaseDirectory + @"标书规范\" + GlobalQingBiao.gPro.AreaCode + @"\";
                anBiaoFilePath = GlobalQingBiao.gPro.AnBiaoFormatPath;
            }
            return anBiaoFilePath;
        }

        /// <summary>
        /// 获取清标未生成Word文档的结果集
        /// </summary>
        /// <returns></returns>
        public static AnBiaoReturnInfo GetAnBiaoFilePath()
        {
            string anBiaoFilePath;
            string unZipFilePath;
            AnBiaoReturnInfo returnInfo = new AnBiaoReturnInfo();
            returnInfo.isSuccess = true;
            returnInfo.msg = "";
            // This default folder is the one used by every area except 450900.
            anBiaoFilePath = GlobalQingBiao.gPro.TechDocFilePath + @"\anBiao";

            // The format-file check runs before any folder lookup, so a missing format file fails
            // early with a message asking for re-import.
            if (isAnbiaoFormatFileExist() != "")
            {
                returnInfo.msg = "标书规范格式文件不存在，请重新导入！";
                returnInfo.isSuccess = false;
                return returnInfo;
            }
            if (GlobalQingBiao.gPro.AreaCode == "450900")
            {
                //市直
                anBiaoFilePath = GlobalQingBiao.gPro.TechDocFilePath + @"\钦州市\85";
                unZipFilePath = GlobalQingBiao.gPro.TechDocFilePath + @"\钦州市\85\unZip";
                // If the archive folder is absent, the unzip is skipped, but the check below can
                // still succeed when an earlier extraction left the unZip folder in place.
                if (Directory.Exists(anBiaoFilePath))
                {
                    anBiaoFilePath = anBiaoFilePath + @"\标书规范.zip";
                    try
                    {
                        ZipFile.UnZipFile(anBiaoFilePath, unZipFilePath, "");
                    }
                    catch (Exception ex)
                    {
                        // Extraction failure is logged with its stack trace and returned as a
                        // failure instead of being rethrown.
                        Log.Write2LogFiles("解压缩标书规范文件夹失败！" + ex.Message + Environment.NewLine + ex.StackTrace);
                        returnInfo.msg = "标书规范文件异常，请重新导入标书规范文件！";
                        returnInfo.isSuccess = false;
                        return returnInfo;
                    }
                }
                // For this area the result is always the extraction folder, not the folder holding
                // the archive.
                anBiaoFilePath = unZipFilePath;
                if (!Directory.Exists(unZipFilePath))
                {
                    returnInfo.msg = "标书规范文件解压后未找到，请重新导入标书规范文件！";
                    returnInfo.isSuccess = false;
                    return returnInfo;
                }
            }
            else if (!Directory.Exists(anBiaoFilePath))
            {
                returnInfo.msg = "未找到标书规范文件夹，请重新导入标书规范文件！";
                returnInfo.isSuccess = false;
                return returnInfo;
            }
            returnInfo.anBiaoFilePath = anBiaoFilePath;
            return returnInfo;
        }

        /// <summary>
        /// 获取清标安标错误数量
        /// </summary>
        public static void GetAnBiaoErrCnt()
        {
            string[] anBiaoFilePath;
            anBiaoFilePath = GetTecDocFile();
            // An empty array, which is also what a failed GetAnBiaoFilePath produces, skips all
            // checking. ErrCnt is then set from whatever the list already holds.
            if (anBiaoFilePath.Length != 0)
            {
                // A DBOperate is created for each dictionary entry, and the error rows are read
                // again on every iteration.
                foreach (var kvp in GetCheckListResult(anBiaoFilePath))
                {
                    //新建404检查项数据库
                    AnBiaoBizlogic.DBOperate dbOpr = new AnBiaoBizlogic.DBOperate(new AnBiaoBizlogic.Common().GetNewDBPath());
                    List<CheckPointError> CheckListResult = dbOpr.GetShowErrorInfo();

                    // Only entries whose value is the exact string "True" count, and only when the
                    // database holds errors. An entry is added even if the type filter below
                    // leaves its list empty.
                    if (kvp.Value == "True" && CheckListResult.Count > 0)
                    {
                        QingBiao_Data_AnBiaoErrDetail errDetail = new QingBiao_Data_AnBiaoErrDetail();
                        errDetail.ErrType = kvp.Key;
                        errDetail.listAnBiaoErrDetail = CheckListResult.Where(s => s.CheckPointType == kvp.Key).ToList();

                        // Entries are appended to the shared list; nothing here clears it first.
                        GlobalQingBiao.gDate.listAnBiaoErrDetail.Add(errDetail);
                    }
                }
            }
            // ErrCnt counts error-type entries, not individual errors. For example, two "True"
            // keys with five errors each give ErrCnt 2.
            GlobalQingBiao.gDate.AnBiaoInfo.ErrCnt = GlobalQingBiao.gDate.listAnBiaoErrDetail.Count;
        }

        /// <summary>
        /// 获取Word标书规范文档
        /// </summary>
        /// <returns></returns>
        public static string[] GetTecDocFile()
        {
            AnBiaoReturnInfo anBiaoFilePath;
            string[] tecDocFile;

            anBiaoFilePath = GetAnBiaoFilePath();
            if (!anBiaoFilePath.isSuccess)
            {
                // On failure the message in returnInfo is dropped, and callers see only an empty
                // array.
                return new string[0];
            }

            // The pattern matches .doc and .docx files directly in the folder; subfolders are not
            // searched.
            tecDocFile = Directory.GetFiles(anBiaoFilePath.anBiaoFilePath, "*.doc*");
            return tecDocFile;
        }
    }
}
