using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Common;
using DelSole.DotZLibCompressor;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// 清标公共方法
    /// </summary>
    public static class QingBiaoCommonHelper
    {
        /// <summary>
        /// 规范单位名称：去空白，全角括号统一为半角
        /// </summary>
        public static string FormatDanWeiName(string danWeiName)
        {
            if (string.IsNullOrEmpty(danWeiName))
            {
                return "";
            }
            return new string(danWeiName.Where(c => !char.IsWhiteSpace(c)).ToArray()).Replace("（", "(").Replace("）", ")");
        }

        /// <summary>
        /// 当前配置信息
        /// </summary>
        public static QingBiao_Set GetQingBiaoSet()
        {
            return GlobalQingBiao.gSet;
        }

        /// <summary>
        /// 取该地区的检查项作为界面展示的检查项
        /// </summary>
        public static void GetShowQBCheckPoint(string areaCode)
        {
            GlobalQingBiao.gSet.showDQCheckInfo = GlobalQingBiao.gSet.listDQCheckInfo
                .Where(s => s.AreaCode == areaCode)
                .SelectMany(s => s.listDQCheckInfoMx)
                .ToList();
        }

        /// <summary>
        /// 文件是否被占用（Excel已打开）
        /// </summary>
        public static bool IsExcelOpen(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return false;
            }
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }

        /// <summary>
        /// 用浏览器打开地址
        /// </summary>
        public static void CallWebBrowserRun(string fileUrl)
        {
            try
            {
                Process.Start(fileUrl);
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("打开浏览器失败：" + fileUrl + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// 准备招标、投标、控制价清单文件：加密文件先解密（isJm），否则按zlib解压，都不是时用原文件。
        /// 返回 ZBQDFile、TBQDFile、KZJQDFile 与 IsSuccess
        /// </summary>
        public static Dictionary<string, string> PrepareZBTBBDFile(string zbFilePath, string tbFilePath, string kzjFilePath, string projectType, bool isJm)
        {
            Dictionary<string, string> result = new Dictionary<string, string>()
            {
                { "ZBQDFile", "" }, { "TBQDFile", "" }, { "KZJQDFile", "" }, { "IsSuccess", "False" }
            };
            try
            {
                if (string.IsNullOrEmpty(zbFilePath) || !File.Exists(zbFilePath))
                {
                    Log.Write2LogFiles("清标失败：未找到招标工程量清单文件");
                    return result;
                }
                if (string.IsNullOrEmpty(tbFilePath) || !File.Exists(tbFilePath))
                {
                    Log.Write2LogFiles("清标失败：未找到投标工程量清单文件");
                    return result;
                }
                string localZlibTemp = AppDomain.CurrentDomain.BaseDirectory + "Temp\\QB\\ZlibTemp\\";
                if (Directory.Exists(localZlibTemp))
                {
                    Directory.Delete(localZlibTemp, true);
                }
                Directory.CreateDirectory(localZlibTemp);
                result["ZBQDFile"] = PrepareFile(zbFilePath, localZlibTemp, "zb", isJm);
                result["TBQDFile"] = PrepareFile(tbFilePath, localZlibTemp, "tb", isJm);
                if (!string.IsNullOrEmpty(kzjFilePath) && File.Exists(kzjFilePath))
                {
                    result["KZJQDFile"] = PrepareFile(kzjFilePath, localZlibTemp, "kzj", isJm);
                }
                result["IsSuccess"] = File.Exists(result["TBQDFile"]).ToString();
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("清标失败：招标投标控制价文件准备失败--" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// 清标准备并执行：取该地区的检查项；地区有新库检查项（gSet.listNewDBCheckInfo）时用新版清单检查，
        /// 否则用旧版。两者是 007 的 NewQBListCheck/OldQBListCheck，按程序集名加载（002 不引用 007）。
        /// </summary>
        public static bool QBPrepare(string zbFilePath, string tbFilePath, string kzjFilePath, string areaCode, DSkin.Forms.DSkinForm showForm,
            DSkin.Controls.DSkinProgressBar bar, DSkin.Controls.DSkinLabel msgLb, DSkin.Controls.DSkinLabel percentLb, string projectType)
        {
            GetShowQBCheckPoint(areaCode);
            bool isNewQb = GlobalQingBiao.gSet.listNewDBCheckInfo.Any(s => s.AreaCode == areaCode);
            GlobalQingBiao.gPro.IsNewQb = isNewQb;
            Type type = Type.GetType("TalmeLia.QingBiao.Bizlogic.QingBiaoBizlogic." + (isNewQb ? "NewQBListCheck" : "OldQBListCheck") + ", TalmeLia.QingBiao.Bizlogic", true);
            object check = isNewQb
                ? Activator.CreateInstance(type, bar, msgLb, percentLb, showForm, zbFilePath, tbFilePath, kzjFilePath, areaCode, "", null, projectType, "1")
                : Activator.CreateInstance(type, bar, msgLb, percentLb, showForm, zbFilePath, tbFilePath, kzjFilePath, "", areaCode, projectType, "1");
            return (bool)type.GetMethod("StartQingBiao").Invoke(check, null);
        }

        private static string PrepareFile(string filePath, string tempPath, string fileType, bool isJm)
        {
            if (isJm)
            {
                try
                {
                    return new QBFileDecompressHelper().FileDecode(File.ReadAllBytes(filePath), tempPath, fileType);
                }
                catch (Exception ex)
                {
                    Log.Write2LogFiles("清标文件解密失败：" + ex.Message);
                }
            }
            try
            {
                string xml = Path.Combine(tempPath, fileType + "Decompressed.xml");
                DotZLib.Decompress(filePath, xml);
                return xml;
            }
            catch
            {
                return filePath;
            }
        }
    }
}
