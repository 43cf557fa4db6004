/*
 * Runs the new-format bill-of-quantities check on a tender file, a bid file and an optional
 * control-price file. StartQingBiao is the entry point. It first calls PrepareZBTBBDFile, which
 * validates the inputs, clears the temp folders and decodes or decompresses each file. The
 * resulting working paths are stored in the ZBQDFile, TBQDFile and KZJQDFile fields, which every
 * later step reads. Those paths go to NewQingDanPlug, which imports them into a SQLite temp
 * database, runs the check and reads the results back through the same connection string. Each
 * failure logs where it can and returns false, and progress is reported through the shared
 * progress-bar controls.
 */
using DSkin.Controls;
using DSkin.Forms;
using Alvorio.KF11b.Bizlogic.Util;
using Alvorio.QB.QingBiaoBizlogic;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using Alvorio.ZTBIntelligentEvaluation.DataBase;
using TalmeLia.QingBiao.Bizlogic.QingBiaoCommon;
using TalmeLia.QingBiao.Bizlogic.QingBiaoHelperr;
using log4net;
using Microsoft.CSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoBizlogic
{
    /// <summary>
    /// Holds the progress controls and input paths for one run; the working file paths are
    /// re-derived on each StartQingBiao call.
    /// </summary>
    public class NewQBListCheck
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(NewQBListCheck));

        private DSkinProgressBar _processBar = null;
        private DSkinLabel _processMsgLabel = null;
        private DSkinLabel _processPerLabel = null;

        private DSkinForm _showForm = null;

        private string _zbFilePath = "";
        private string _tbFilePath = "";
        private string _kzjFilePath = "";
        /// <summary>
        /// Working paths handed to the import steps; they start as the input paths and are replaced
        /// by decoded or decompressed temp files when decoding succeeds.
        /// </summary>
        private string ZBQDFile;
        private string TBQDFile;
        private string KZJQDFile;

        private string _pbzbPath = "";
        private string _projectType = "1";
        private string _biaoDuanType = "1";
        private string _areaCode = "";

        private QdHandle.QdFunctions funs;
        /// <summary>
        /// Only passed through to NewQingDanPlug; stays null when the caller omits it.
        /// </summary>
        private string _qdHandAreaPath;

        private DSkinFormControlShow formControlShow = new DSkinFormControlShow();

        /// <summary>
        /// Only stores its arguments; no file is checked or opened until StartQingBiao runs.
        /// </summary>
        public NewQBListCheck(DSkinProgressBar bar, DSkinLabel msgLb, DSkinLabel percentLb,
            DSkinForm showForm, string zbFilePath, string tbFilePath, string kzjFilePath, string areaCode, string qdHandAreaPath = null, string pbzbPath = null,
            string projectType = "1", string biaoDuanType = "1")
        {
            _processBar = bar;
            _processMsgLabel = msgLb;
            _processPerLabel = percentLb;

            _zbFilePath = zbFilePath;
            _tbFilePath = tbFilePath;
            _kzjFilePath = kzjFilePath;
            _pbzbPath = pbzbPath;
            _areaCode = areaCode;
            _projectType = projectType;
            _biaoDuanType = biaoDuanType;

            _showForm = showForm;
            _qdHandAreaPath = qdHandAreaPath;
        }
        void test(string guid, string str)
        {
            
        }
        public bool StartQingBiao()
        {
            try
            {
                // Set on shared global state before preparation, so the flag is already true even
                // if preparation fails.
                Alvorio.QB.QingBiaoModel.GlobalQingBiao.gPro.IsNewQb = true;

                // Must run first, because it fills ZBQDFile, TBQDFile and KZJQDFile, which the
                // plug constructor below receives.
                if (!PrepareZBTBBDFile(_projectType))
                {
                    Log.Write2LogFiles("清标失败：解密解压招标投标控制价文件失败");
                    return false;
                }

                var dbPath = new Alvorio.QB.QingBiaoCommon.TempFileOperate().GetDB3Path();
                // The same connection string is reused for the DBOperateBase that reads results,
                // so import and result reading use one database file.
                var dbStr = "Data Source=" + dbPath + ";Version=3;";
                var newQBPlug = new Alvorio.QB.QingBiaoBizlogic.NewQingDanPlug(_processBar, _processMsgLabel, _processPerLabel, _showForm, dbStr, _areaCode, _qdHandAreaPath, ZBQDFile, TBQDFile, KZJQDFile, _projectType);

                // Called once, before any import, with the SQLite provider.
                newQBPlug.InitFunsDB(DataBaseInterFace.DbProviderType.SQLite);
                var re = true;
                var hasKzj = false;

                ImportProgressBar("导入招标文件", 30, "");
                // 各导入结果累计，任一失败即不再清标
                re = newQBPlug.ImportZB(ZBQDFile);
                ImportProgressBar("导入投标文件", 40, "");
                // For bool operands, &= does not short-circuit, so the bid import still runs after
                // a failed tender import; only the combined result is checked afterwards.
                re &= newQBPlug.ImportTB(TBQDFile);

                // KZJQDFile is left empty by preparation when no control-price path was given, so
                // this import is skipped when any of the three conditions fails; hasKzj records
                // whether it ran, for result reading.
                if (!string.IsNullOrEmpty(_kzjFilePath) && !string.IsNullOrEmpty(KZJQDFile) && File.Exists(_kzjFilePath))
                {
                    ImportProgressBar("导入控制价文件", 50, "");
                    re &= newQBPlug.ImportKZJ(KZJQDFile);
                    hasKzj = true;
                }

                // No log is written here, so any failure message has to come from the plug's
                // import methods.
                if (!re)
                {
                    return false;
                }

                ImportProgressBar("开始清标", 60, "");
                // Results are read only after the check succeeds; the result step and then the
                // bid-feature step can each return false, and progress reaches 100 only when both
                // succeed.
                if (newQBPlug.QingBiao(ZBQDFile, TBQDFile))
                {
                    var dbOperate = new DBOperateBase(dbStr, ProviderType.SQLite);
                    if (!newQBPlug.GetNewQBResult(dbOperate, hasKzj))
                    {
                        return false;
                    }
                    if (!newQBPlug.GetNewQBTBTZ(dbOperate))
                    {
                        return false;
                    }
                    ImportProgressBar("清标成功", 100, "");

                    // Runs only on the success path; every failure returns before reaching it.
                    formControlShow.SetFormShow(_showForm, 1);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Any exception thrown during preparation, import or checking ends up here, logged
                // with its stack trace; the caller sees only false.
                Log.Write2LogFiles("清标失败：" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Uses a fallback chain for each file: FileDecode first, then zlib decompression into a
        /// fixed XML file, and finally the unchanged path. Returns false only for missing inputs,
        /// for a bid file that cannot be resolved, or on an unexpected exception.
        /// </summary>
        private bool PrepareZBTBBDFile(string projectType)
        {
            try
            {
                string localTempPath = AppDomain.CurrentDomain.BaseDirectory + "Temp\\QB\\TBFileTemp\\";
                string localZlibTemp = AppDomain.CurrentDomain.BaseDirectory + "Temp\\QB\\ZlibTemp\\";
                // Reset on every call, so values from a previous run never leak into this one.
                TBQDFile = "";
                ZBQDFile = "";
                KZJQDFile = "";

                if (string.IsNullOrEmpty(_zbFilePath) || !File.Exists(_zbFilePath))
                {
                    Log.Write2LogFiles("清标失败：未找到招标工程量清单文件");
                    return false;
                }
                if (string.IsNullOrEmpty(_tbFilePath) || !File.Exists(_tbFilePath))
                {
                    Log.Write2LogFiles("清标失败：未找到投标工程量清单文件");
                    return false;
                }

                // A failed delete is logged but does not stop preparation, which continues over
                // whatever content remains.
                if (System.IO.Directory.Exists(localTempPath))
                {
                    try
                    {
                        System.IO.Directory.Delete(localTempPath, true);
                    }
                    catch (Exception ex)
                    {
                        Log.Write2LogFiles("清标失败：删除TBFileTemp临时文件夹失败：" + ex.Message + Environment.NewLine + ex.StackTrace);
                    }
                }
                if (System.IO.Directory.Exists(localZlibTemp))
                {
                    try
                    {
                        System.IO.Directory.Delete(localZlibTemp, true);
                    }
                    catch (Exception ex)
                    {
                        Log.Write2LogFiles("清标失败：删除ZlibTempPath临时文件夹失败：" + ex.Message + Environment.NewLine + ex.StackTrace);
                    }
                }

                string zbExtension = Path.GetExtension(_zbFilePath);
                string tbExtension = Path.GetExtension(_tbFilePath);

                ZBQDFile = _zbFilePath;
                TBQDFile = _tbFilePath;

                // Builds the set of unencrypted bid suffixes. Each config entry may hold a comma
                // list, Union drops duplicates, and a dot is added to match Path.GetExtension. For
                // example, "ZIP,rar" and "rar" give ".zip" and ".rar".
                List<string> suffixStr = GlobalQingBiao.gInfo.listQingBiaoInfo.Select(x => x.UnencryptedTBFileSuffix.ToLower()).ToList();
                List<string> fileSuffixs = new List<string>();
                foreach (string s in suffixStr)
                {
                    fileSuffixs = fileSuffixs.Union(s.Split(',')).ToList();
                }
                fileSuffixs = fileSuffixs.Select(x => "." + x).ToList();

                if (fileSuffixs.Contains(tbExtension.ToLower()))
                {
                    try
                    {
                        // EcoPath is the first candidate. If TBFileTemp\JingJibiao has files, the
                        // first of them wins instead; otherwise a missing EcoPath empties
                        // TBQDFile, which later makes preparation fail.
                        TBQDFile = QBCommonHelper.SeparateTB(_tbFilePath).EcoPath;
                        var tBEcoFiles = Directory.GetFiles(Path.Combine(localTempPath, "JingJibiao"));
                        if (tBEcoFiles.Length > 0)
                        {
                            TBQDFile = tBEcoFiles[0];
                        }
                        else if (!File.Exists(TBQDFile))
                        {
                            TBQDFile = "";
                        }
                    }
                    catch (Exception exx)
                    {
                        Log.Write2LogFiles("清标失败：解压非加密投标文件失败：" + exx.Message + Environment.NewLine + exx.StackTrace);
                    }
                }

                // Both FileDecode and the zlib fallback write into this folder, so it must exist
                // before either runs.
                if (!Directory.Exists(localZlibTemp))
                {
                    Directory.CreateDirectory(localZlibTemp);
                }
                // The names are fixed, so each run overwrites the previous run's decompressed
                // output.
                string zbxml = Path.Combine(localZlibTemp, "zbDecompressed.xml");
                string tbxml = Path.Combine(localZlibTemp, "tbDecompressed.xml");
                string kzjxml = Path.Combine(localZlibTemp, "kzjDecompressed.xml");

                //获取、解密招标文件（新模式）
                var tempZBQDFile = ZBQDFile;
                try
                {
                    ZBQDFile = QBCommonHelper.FileDecode(File.ReadAllBytes(ZBQDFile), localZlibTemp,"zb");
                }
                catch
                {
                    try
                    {
                        DelSole.DotZLibCompressor.DotZLib.Decompress(ZBQDFile, zbxml);
                        ZBQDFile = zbxml;
                    }
                    catch 
                    {
                        ZBQDFile = tempZBQDFile;
                    }
                }

                // Unlike the tender file, the bid file must resolve to an existing path when
                // FileDecode throws. For example, an empty TBQDFile makes ReadAllBytes and
                // Decompress both fail, the path "" does not exist, and false is returned.
                var tempTBQDFile = TBQDFile;
                try
                {
                    TBQDFile = QBCommonHelper.FileDecode(File.ReadAllBytes(TBQDFile), localZlibTemp, "tb");
                }
                catch
                {
                    try
                    {
                        DelSole.DotZLibCompressor.DotZLib.Decompress(TBQDFile, tbxml);
                        TBQDFile = tbxml;
                    }
                    catch 
                    {
                        TBQDFile = tempTBQDFile;
                    }

                    if (!File.Exists(TBQDFile))
                    {
                        Log.Write2LogFiles("清标失败：此项目不需要清单");
                        return false;
                    }
                }

                // Works from the original control-price path rather than a field set earlier;
                // without a usable path, KZJQDFile stays empty.
                if (!string.IsNullOrEmpty(_kzjFilePath) && File.Exists(_kzjFilePath))
                {
                    string kzjExtension = Path.GetExtension(_kzjFilePath);
                    //获取、解密控制价文件（新模式）
                    try
                    {
                        KZJQDFile = QBCommonHelper.FileDecode(File.ReadAllBytes(_kzjFilePath), localZlibTemp, "kzj");
                    }
                    catch
                    {
                        try
                        {
                            DelSole.DotZLibCompressor.DotZLib.Decompress(_kzjFilePath, kzjxml);
                            KZJQDFile = kzjxml;
                        }
                        catch
                        {
                            // Last fallback: the undecoded control-price file is used as is.
                            KZJQDFile = _kzjFilePath;
                        }
                    }
                }
                // True even when the tender or control-price file fell back to its raw original
                // path.
                return true;
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("清标失败：招标投标控制价文件准备失败--" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
        }

        public void BiddingFeature(DBOperateBase _db)
        {
        }

        /// <summary>
        /// Forwards the percentage and step name to the shared progress controls.
        /// </summary>
        protected void ImportProgressBar(string stepName, int percent, string stepUserTime)
        {
            formControlShow.SetProgressBar(_processBar, _processMsgLabel, _processPerLabel, percent, stepName);
        }

        /// <summary>
        /// When a unit name is given, it is prefixed to the step, so step "S" with unit "U" shows
        /// as "U:S". Any text containing the completion marker is not shown.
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

        #region QDHelper
        /// <summary>
        /// Delegates to funs.Import2Db, which fills message by ref; that message is passed to
        /// funs.WriteLog only when the import returns false.
        /// </summary>
        public bool ImportZTb2DB(bool iszb, string ztbpath,  string bdGuid = "Test", string tbdwguid = null, string tbdwname = null, bool isDelData = true, bool isImportDe = false)
        {

            string message = "";
            var or = funs.Import2Db(iszb, ztbpath,bdGuid, ref message,tbdwguid,tbdwname,isDelData, isImportDe);
            if (!or)
            {
                funs.WriteLog(message, null);
            }
            return or;
        }
        #endregion
    }
}
