/*
 * Runs the old-format check on a tender file, a bid file and an optional control-price file. It
 * first fetches a PDF-writer component for the area; a failure there is only logged. It then picks
 * a decryption mode from the area and suffix settings and hands file preparation to
 * QingBiaoCommonHelper. OldQingDanPlug imports each file into a temp database and runs the check.
 * The results are read back through a SQLite database object opened on that same path. Any failure
 * logs its reason and returns false, and the result form is shown only on success.
 */
using DSkin.Controls;
using DSkin.Forms;
using Alvorio.KF11b.Bizlogic.Util;
using Alvorio.QB.QingBiaoBizlogic;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using TalmeLia.QingBiao.Bizlogic.QingBiaoCommon;
using TalmeLia.QingBiao.Bizlogic.QingBiaoHelperr;
using log4net;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using DelSole.DotZLibCompressor;
using Alvorio.ZTBIntelligentEvaluation.DataBase;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoBizlogic
{
    public class OldQBListCheck
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(OldQBListCheck));

        private DSkinProgressBar _processBar = null;
        private DSkinLabel _processMsgLabel = null;
        private DSkinLabel _processPerLabel = null;

        private DSkinForm _showForm = null;

        private string _zbFilePath = "";
        private string _tbFilePath = "";
        private string _kzjFilePath = "";
        private string ZBQDFile;
        private string TBQDFile;
        private string KZJQDFile;

        private string _zbFilePath_ZnQb = "";
        private string _projectType = "1";
        private string _biaoDuanType = "1";
        private string _areaCode = "";

        private DSkinFormControlShow formControlShow = new DSkinFormControlShow();

        /// <summary>
        /// Only stores its arguments; all file and database work happens in StartQingBiao.
        /// </summary>
        public OldQBListCheck(DSkinProgressBar bar, DSkinLabel msgLb, DSkinLabel percentLb,
            DSkinForm showForm, string zbFilePath, string tbFilePath, string kzjFilePath, string zbDyFilePath, string areaCode,
            string projectType = "1", string biaoDuanType = "1")
        {
            _processBar = bar;
            _processMsgLabel = msgLb;
            _processPerLabel = percentLb;

            _zbFilePath = zbFilePath;
            _tbFilePath = tbFilePath;
            _kzjFilePath = kzjFilePath;
            _zbFilePath_ZnQb = zbDyFilePath;
            _areaCode = areaCode;
            _projectType = projectType;
            _biaoDuanType = biaoDuanType;

            _showForm = showForm;
        }

        public bool StartQingBiao()
        {
            try
            {
                // A failed download is logged and does not stop the check.
                try
                {
                    QingBiaoHelperr.DownDllHelper.DownQDPDFWriterDlg(_areaCode);
                }
                catch (Exception ex)
                {
                    Log.Write2LogFiles("DownQDPDFWriterDlg失败：" + ex.Message + Environment.NewLine + ex.StackTrace);
                }
                // Takes the text after the last dot, without the dot, so "a.b.xyz" gives "xyz". A
                // path with no dot yields the whole path, because LastIndexOf returns -1.
                var extensionName = _zbFilePath.Substring(_zbFilePath.LastIndexOf(".") + 1);

                // Defaults to 1 when no setting matches. The first entry matching both the area
                // code and the suffix, ignoring case, decides the mode; only whether it equals 1
                // is passed on.
                var jmfs = 1;
                foreach (var item in GlobalQingBiao.gSet.listDQDecompress)
                {
                    if (item.AreaCode == _areaCode && item.Suffix.ToLower() == extensionName.ToLower())
                    {
                        jmfs = item.Jmfs;
                        break;
                    }
                }

                // The helper's result is read through the keys ZBQDFile, TBQDFile, KZJQDFile and
                // IsSuccess; IsSuccess is converted with Convert.ToBoolean.
                var tempFilePaths = QingBiaoCommonHelper.PrepareZBTBBDFile(_zbFilePath, _tbFilePath, _kzjFilePath, _projectType, jmfs == 1);
                ZBQDFile = tempFilePaths["ZBQDFile"];
                TBQDFile = tempFilePaths["TBQDFile"];
                KZJQDFile = tempFilePaths["KZJQDFile"];

                var re = Convert.ToBoolean(tempFilePaths["IsSuccess"]);
                if (!re)
                {
                    Log.Write2LogFiles("清标失败：解密解压招标投标控制价文件失败");
                    return false;
                }

                var dbPath = new Alvorio.QB.QingBiaoCommon.TempFileOperate().GetTempDB2Path();
                var oldQBPlug = new Alvorio.QB.QingBiaoBizlogic.OldQingDanPlug(_processBar, _processMsgLabel, _processPerLabel, _showForm, dbPath, _areaCode, ZBQDFile, TBQDFile, KZJQDFile, _projectType, AppDomain.CurrentDomain.BaseDirectory);

                // The first element of each import result equal to "0" counts as failure; any
                // other value lets the run continue.
                if (oldQBPlug.ImportZB()[0] == "0")
                {
                    Log.Write2LogFiles("清标失败：导入招标文件失败！！！");
                    return false;
                }

                if (oldQBPlug.ImportTB()[0] == "0")
                {
                    Log.Write2LogFiles("清标失败：导入投标文件失败！！！");
                    return false;
                }

                var isContainsKZJ = false;
                // The gate is the prepared control-price path existing; the original input path is
                // not checked here.
                if (!string.IsNullOrEmpty(KZJQDFile) && File.Exists(KZJQDFile))
                {
                    if (oldQBPlug.ImportKZJ()[0] == "0")
                    {
                        Log.Write2LogFiles("清标失败：导入控制价文件失败！！！");
                        return false;
                    }
                    isContainsKZJ = true;
                }

                // 清标分析失败时不读结果，返回失败
                if (oldQBPlug.DoQingBiao())
                {
                    // Opened on the same dbPath the plug imported into, so results and bid
                    // features come from this run's data.
                    var sqLiteDB = DatabaseFactory.CreateDatabase("Data Source=" + dbPath, "System.Data.SQLite");
                    sqLiteDB.CreateConnection().Open();
                    oldQBPlug.GetOldQBQBResult(sqLiteDB, isContainsKZJ);
                    oldQBPlug.GetOldQBTBTZ(sqLiteDB, TBQDFile);
                }
                else
                {
                    return false;
                }

                // Reached only after DoQingBiao has succeeded and the results have been read.
                formControlShow.SetFormShow(_showForm, 1);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("清标失败：" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Builds the same "unit:step" label as the new-format check and skips any text containing
        /// the completion marker.
        /// </summary>
        protected void QingBiaoProgressBar(string stepName, string dWName, string dWGCName, int process)
        {
            var thisStepName = "";
            if (string.IsNullOrEmpty(dWGCName))
            {
                thisStepName = stepName;
            }
            else
            {
                thisStepName = dWGCName + ":" + stepName;
            }

            if (!thisStepName.Contains("清标完成"))
            {
                formControlShow.SetProgressBar(_processBar, _processMsgLabel, _processPerLabel, process, thisStepName);
            }
        }
    }
}
