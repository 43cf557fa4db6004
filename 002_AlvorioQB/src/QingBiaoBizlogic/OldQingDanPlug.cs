/*
 * Loads a report plugin assembly for one area code from the QDDLL folder, opens a SQLite
 * connection on the given database file, and runs an import and check sequence against that
 * database. StartQingBiao checks that the ZB and TB files report the same version. It then imports
 * ZB, then TB, then the KZJ file when one exists, using helper types created from the plugin by
 * reflection, and runs DoQingBiao. Afterwards it fills the GlobalQingBiao data through
 * GetOldQBQBResult and GetOldQBTBTZ. Every plugin call shares the db and conn opened in the
 * constructor. Plugin progress reaches the form through QingBiaoProgressBar, which is attached to
 * each helper's showHandle event.
 */
using System;
using AlvorioSplitZTBFile;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using DSkin.Controls;
using DSkin.Forms;
using Alvorio.CommonUI.Forms;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using Alvorio.XSDHelper.Bizlogic;
using Alvorio.XSDHelper;
using Alvorio.ZTBIntelligentEvaluation.Common;
using log4net;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.QB.QingBiaoBizlogic
{
    /// <summary>
    /// Create one instance per run. The constructor opens the connection and loads the plugin
    /// assembly, and StartQingBiao drives the steps in order.
    /// </summary>
    public class OldQingDanPlug
    {
        private static readonly ILog logger;
        private TempFileOperate tfo;
        /// <summary>
        /// Plugin assembly loaded once in the constructor; every helper type looked up in the
        /// import methods comes from it.
        /// </summary>
        private Assembly _assWrite;
        //私有字段声明
        private string _fileWrite;
        private string _areaCode;
        private string _projectType;
        /// <summary>
        /// Created from the database path in the constructor and passed to every plugin and
        /// data-helper call together with conn.
        /// </summary>
        private Database db;
        /// <summary>
        /// Opened in the constructor and closed by DoQingBiao after a successful check.
        /// </summary>
        private DbConnection conn;
        private DSkinProgressBar _processBar;
        private DSkinLabel _processMsgLabel;
        private DSkinLabel _processPerLabel;
        private DSkinForm _showForm;
        //主要字段声明
        private string _zbQDFile;
        private string _tbQDFile;
        private string _kzjQDFile;
        private string _dbPath;
        private string _xsdCheckPath;
        /// <summary>
        /// Both flags start true in the constructor. StartQingBiao may clear the ZB flag so that
        /// ImportZB skips its XSD check; the TB flag is only read in ImportTB.
        /// </summary>
        private bool _isZBNeedXsd;
        private bool _isTBNeedXsd;
        //自定义类变量
        private MultiQDImport mQDImport;
        private FormControlShow formControlShow;
        private SplitZTBFileUtil splitZTB;

        static OldQingDanPlug()
        {
            logger = LogManager.GetLogger("OldQingDanPlug.cs");
        }

        //实例化导入插件
        public OldQingDanPlug(DSkinProgressBar bar, DSkinLabel msgLb, DSkinLabel percentLb, DSkinForm showForm, string dbPath, string areaCode, string zbQDFile, string tbQDFile, string kzjQDFile, string projectType, string xsdCheckPath)
        {
            // Example: area code "AHQB" gives the path BaseDirectory +
            // "\QDDLL\AHQB\Alvorio.CloudQB.QDReportPlugin.dll", so each area needs its own plugin
            // folder.
            string gFilePath = AppDomain.CurrentDomain.BaseDirectory;
            _fileWrite = gFilePath + "\\QDDLL\\" + areaCode + "\\Alvorio.CloudQB.QDReportPlugin.dll";
            // The check runs before the connection is opened or the assembly is loaded, so a
            // missing plugin stops construction without opening anything.
            if (!File.Exists(_fileWrite))
            {
                Log.Write2LogFiles(areaCode + "导入插件模板缺失！");
                throw new Exception("\n" + areaCode + "导入插件模板缺失！" + "\n");
            }
            _isZBNeedXsd = true;
            _isTBNeedXsd = true;
            //业务逻辑代码
            _processBar = bar;
            _processMsgLabel = msgLb;
            _processPerLabel = percentLb;
            _showForm = showForm;
            _zbQDFile = zbQDFile;
            _tbQDFile = tbQDFile;
            _kzjQDFile = kzjQDFile;
            _dbPath = dbPath;
            _areaCode = areaCode;
            _projectType = projectType;
            _xsdCheckPath = xsdCheckPath;
            tfo = new TempFileOperate();
            // Registers the Round class below as the SQL function round(value, digits) before the
            // connection is created, so queries on this connection use that implementation.
            SQLiteFunction.RegisterFunction(typeof(Round));
            db = DatabaseFactory.CreateDatabase("Data Source=" + _dbPath, "System.Data.SQLite");
            conn = db.CreateConnection();
            conn.Open();
            _assWrite = Assembly.LoadFile(_fileWrite);//报表DLL
            formControlShow = new FormControlShow();
            splitZTB = new SplitZTBFileUtil();
            // Gets the same database, connection, plugin path and progress controls, so multi-file
            // imports write into the same database and update the same bar.
            mQDImport = new MultiQDImport(_zbQDFile, _tbQDFile, db, conn, _fileWrite, _areaCode, _xsdCheckPath, _processBar, _processMsgLabel, _processPerLabel);

            // Publishes the loaded plugin assembly statically so the QingBiao helper classes
            // resolve types from the same assembly.
            Alvorio.PingBiao.QingBiao.QingBiaoFactory.QDassembly = _assWrite;
        }
        //调用插件导入方法
        public bool StartQingBiao()
        {
            try
            {
                // The whole import block runs only when IsEcoCheck is set; otherwise the method
                // goes straight to the error-count step and still returns true.
                if (GlobalQingBiao.gPro.IsEcoCheck)
                {
                    List<string> result;
                    string resultFlag;
                    GlobalQingBiao.gPro.IsYSQD = false;
                    // The two helpers differ only in the fourth argument ("1" for the ZB file, "2"
                    // for the TB file), and each reports the version string that is compared next.
                    string zbVersion = new XSDCommonHelper(_zbQDFile, _areaCode, GlobalQingBiao.gPro.CityCode, "1", "1", "", false).RequireQDVersion();
                    string tbVersion = new XSDCommonHelper(_tbQDFile, _areaCode, GlobalQingBiao.gPro.CityCode, "2", "1", "", false).RequireQDVersion();
                    // A version mismatch stops the run before anything is imported.
                    if (zbVersion != tbVersion)
                    {
                        MessageForm form2 = new MessageForm("质疑文件与清标文件版本不一致！", MsgBoxForm.enumMessageDialogType.ErrorConfirm);
                        form2.ShowDialog();
                        return false;
                    }
                    // A ZB file that fails JudgeQD but reports version "QBQD_HJ" is still
                    // accepted; only its XSD check in ImportZB is turned off.
                    if (!XSDCheckHelper.JudgeQD(_zbQDFile) && zbVersion == "QBQD_HJ")
                    {
                        _isZBNeedXsd = false;
                    }
                    // For a TB file that fails JudgeQD with version "QBQB_TB", IsYSQD is set and
                    // both files go through XsdCheck together. A non-empty result string counts as
                    // failure. This branch does not clear _isTBNeedXsd, so ImportTB still runs its
                    // own check.
                    if (!XSDCheckHelper.JudgeQD(_tbQDFile) && tbVersion == "QBQB_TB")
                    {
                        GlobalQingBiao.gPro.IsYSQD = true;
                        resultFlag = XSDCheckHelper.XsdCheck(_zbQDFile, _tbQDFile, _areaCode);
                        if (!string.IsNullOrEmpty(resultFlag))
                        {
                            Log.Write2LogFiles("清标文件不符合XSD格式！" + resultFlag);
                            MessageForm form2 = new MessageForm("清标文件不符合XSD格式！", MsgBoxForm.enumMessageDialogType.ErrorConfirm);
                            form2.ShowDialog();
                            return false;
                        }
                    }
                    // Each import returns a two-element list: element 0 is "1" for success or "0"
                    // for failure, and element 1 is the message shown to the user. ZB must succeed
                    // before TB is attempted.
                    result = ImportZB();
                    if (result[0] == "0")
                    {
                        MessageForm form2 = new MessageForm(result[1], MsgBoxForm.enumMessageDialogType.ErrorConfirm);
                        form2.ShowDialog();
                        return false;
                    }
                    Log.Write2LogFiles("导入质疑文件完成");
                    result = ImportTB();
                    if (result[0] == "0")
                    {
                        MessageForm form2 = new MessageForm(result[1], MsgBoxForm.enumMessageDialogType.ErrorConfirm);
                        form2.ShowDialog();
                        return false;
                    }
                    Log.Write2LogFiles("导入清标文件完成");
                    // IsKzj is reset first and set true only after a successful KZJ import. When
                    // no KZJ file path is given, or the file does not exist, the flag stays false.
                    GlobalQingBiao.gPro.IsKzj = false;
                    if (!string.IsNullOrEmpty(_kzjQDFile) && File.Exists(_kzjQDFile))
                    {
                        result = ImportKZJ();
                        if (result[0] == "0")
                        {
                            MessageForm form2 = new MessageForm(result[1], MsgBoxForm.enumMessageDialogType.ErrorConfirm);
                            form2.ShowDialog();
                            return false;
                        }
                        Log.Write2LogFiles("导入刷标文件完成");
                        GlobalQingBiao.gPro.IsKzj = true;
                    }
                    // DoQingBiao runs only after every import has succeeded, because it resets and
                    // checks the data those imports wrote.
                    if (!DoQingBiao())
                    {
                        MessageForm form2 = new MessageForm("检查模块配置及清标文件有效性", MsgBoxForm.enumMessageDialogType.ErrorConfirm);
                        form2.ShowDialog();
                        return false;
                    }
                    // Both methods are called before the combined test, so the TB feature data is
                    // gathered even when the check-point result is false.
                    bool fl = GetOldQBQBResult(db, GlobalQingBiao.gPro.IsKzj);
                    bool isMobileQD = GetOldQBTBTZ(db, _tbQDFile);
                    if (!fl || !isMobileQD)
                    {
                        MessageForm form2 = new MessageForm("质疑文件或清标文件与核查工程编号未匹配", MsgBoxForm.enumMessageDialogType.ErrorConfirm);
                        form2.ShowDialog();
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                // An exception anywhere in the import block is logged and the run stops with
                // false.
                Log.Write2LogFiles("文件导入时失败！" + e.Message + Environment.NewLine + e.StackTrace);
                return false;
            }
            // The error count is cleared before the optional recount. A failure while counting is
            // only logged and does not change the true result.
            GlobalQingBiao.gDate.AnBiaoInfo.ErrCnt = 0;
            try
            {
                if (GlobalQingBiao.gPro.IsTecCheck)
                {
                    AnBiaoHelper.GetAnBiaoErrCnt();
                }
            }
            catch (Exception e)
            {
                Log.Write2LogFiles("获取暗标错误数失败！" + e.Message + Environment.NewLine + e.StackTrace);
            }
            // The final progress update to 100 and the form switch happen on every path that
            // reaches here, including runs where IsEcoCheck is off.
            ImportProgressBar("开始导入档案", 100, "");
            formControlShow.SetFormShow(_showForm, 1);
            return true;
        }

        /// <summary>
        /// 导入质疑文件。
        /// </summary>
        public List<string> ImportZB()
        {
            try
            {
                // Lower-casing the extension lets ".EBID" and ".ebid" both take the multi-file
                // branch below.
                string zbClient = Path.GetExtension(splitZTB.GetZBQDFile(_zbQDFile)).ToLower();
                // Only NXTB with an .ebid file goes through MultiQDImport. That path does no XSD
                // check, no temp copy and no plugin reflection here.
                if (_areaCode == "NXTB" && zbClient == ".ebid")
                {
                    Dictionary<string, string> dicJudgem = mQDImport.MultiZBQDImport();
                    if (!Convert.ToBoolean(dicJudgem["boolValue"]))
                    {
                        Log.Write2LogFiles("质疑文件解析失败!" + dicJudgem["boolMessage"]);
                        return new List<string>() { "0", dicJudgem["boolMessage"] };
                    }
                }
                else
                {
                    //省平台清标XSD合法性检验
                    if (_isZBNeedXsd)
                    {
                        // The ZB path goes in the third slot of ChecXSD and the TB and KZJ slots
                        // are empty; the last argument is false here and true in ImportTB.
                        Dictionary<string, string> dic = QingBiaoHelper.XSDHelper.ChecXSD(_projectType, _areaCode, _zbQDFile, "", "", _xsdCheckPath, false);
                        if (!Convert.ToBoolean(dic["boolValue"]))
                        {
                            Log.Write2LogFiles("质疑文件不符合XSD规范！");
                            return new List<string>() { "0", dic["boolMessage"] };
                        }
                    }
                    //检验文件合法性
                    string tempZb = tfo.CopyFile(_zbQDFile, "temp.qdsz");
                    if (!File.Exists(tempZb))
                    {
                        Log.Write2LogFiles("CP插件模板文件拷贝失败！");
                        return new List<string>() { "0", "CP插件模板文件拷贝失败！" };
                    }
                    //使用方法重写，解决Dll无法动态载入问题
                    Type type = _assWrite.GetType("Alvorio.QB.Report.QBdoOldQBZBHelper");
                    object obj = Activator.CreateInstance(type);
                    // areaCode is optional on the helper and is set only when the plugin type
                    // declares it.
                    if (type.GetProperty("areaCode") != null)
                    {
                        type.GetProperty("areaCode").SetValue(obj, _areaCode, null);
                    }
                    EventInfo showHanlder = type.GetEvent("showHandle");
                    // NonPublic lets reflection find the protected QingBiaoProgressBar.
                    // CreateDelegate throws if its signature does not match the event's handler
                    // type.
                    MethodInfo mi = this.GetType().GetMethod("QingBiaoProgressBar", BindingFlags.Instance | BindingFlags.NonPublic);
                    Delegate handler = Delegate.CreateDelegate(showHanlder.EventHandlerType, this, mi);
                    showHanlder.GetAddMethod().Invoke(obj, new object[] { handler });
                    // The two DoQingBiao overloads are chosen by their exact parameter types. The
                    // database and connection form runs first, then the stream form reads the temp
                    // copy; both receive "1" as their first argument.
                    type.GetMethod("DoQingBiao", new[] { typeof(string), typeof(Database), typeof(DbConnection) }).Invoke(obj, new object[] { "1", db, conn });
                    type.GetMethod("DoQingBiao", new[] { typeof(string), typeof(Stream), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) }).Invoke(obj, new object[] { "1", tfo.FileToStream(tempZb), db, conn, _projectType, "" });
                }
            }
            catch (Exception e)
            {
                Log.Write2LogFiles("质疑文件导入时失败！" + e.Message + Environment.NewLine + e.StackTrace);
                return new List<string>() { "0", "导入质疑文件失败！" + e.Message };
            }
            return new List<string>() { "1", "导入质疑文件成功！" };
        }
        /// <summary>
        /// 导入清标文件。
        /// </summary>
        public List<string> ImportTB()
        {
            try
            {
                // 多bid合并清标
                if (_areaCode == "AHQB" && splitZTB.JudgeNXTBMultiQD(_tbQDFile))
                {
                    Dictionary<string, string> dicJudgem = mQDImport.MultiTBQDImport();
                    if (!Convert.ToBoolean(dicJudgem["boolValue"]))
                    {
                        Log.Write2LogFiles("清标文件解析失败!" + dicJudgem["boolMessage"]);
                        return new List<string>() { "0", "清标文件解析失败！" };
                    }
                }
                else
                {
                    //省平台清标XSD合法性检验
                    if (_isTBNeedXsd)
                    {
                        // The TB path goes in the fourth slot and the last argument is true,
                        // unlike the ZB and KZJ calls.
                        Dictionary<string, string> dic = QingBiaoHelper.XSDHelper.ChecXSD(_projectType, _areaCode, "", _tbQDFile, "", _xsdCheckPath, true);
                        if (!Convert.ToBoolean(dic["boolValue"]))
                        {
                            Log.Write2LogFiles("清标文件不符合XSD规范！");
                            return new List<string>() { "0", dic["boolMessage"] };
                        }
                    }
                    //检验文件合法性
                    string tempTb = tfo.CopyFile(_tbQDFile, "dispTemp.qdbs");
                    if (!File.Exists(tempTb))
                    {
                        Log.Write2LogFiles("CP插件模板文件拷贝失败！");
                        return new List<string>() { "0", "CP插件模板文件拷贝失败！" };
                    }

                    //使用方法重写，解决Dll无法动态载入问题
                    Type type = _assWrite.GetType("Alvorio.QB.Report.QBdoCorrecteHelper");
                    object obj = Activator.CreateInstance(type);
                    if (type.GetProperty("areaCode") != null)
                    {
                        type.GetProperty("areaCode").SetValue(obj, _areaCode, null);
                    }
                    EventInfo showHanlder = type.GetEvent("showHandle");
                    MethodInfo mi = this.GetType().GetMethod("QingBiaoProgressBar", BindingFlags.Instance | BindingFlags.NonPublic);
                    Delegate handler = Delegate.CreateDelegate(showHanlder.EventHandlerType, this, mi);
                    showHanlder.GetAddMethod().Invoke(obj, new object[] { handler });
                    // Both calls follow the same pattern as ImportZB. The stream overload receives
                    // "2", "1" where the ZB call passed "1".
                    type.GetMethod("DoQingBiao", new[] { typeof(string), typeof(string), typeof(Database), typeof(DbConnection) }).Invoke(obj, new object[] { "", "", db, conn });
                    type.GetMethod("DoQingBiao", new[] { typeof(string), typeof(string), typeof(string), typeof(Stream), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) }).Invoke(obj, new object[] { "2", "1", "", tfo.FileToStream(tempTb), db, conn, _projectType, "" });
                }

            }
            catch (Exception e)
            {
                Log.Write2LogFiles("清标文件导入时失败！" + e.Message + Environment.NewLine + e.StackTrace);
                return new List<string>() { "0", "导入清标文件失败！" + e.Message };
            }
            return new List<string>() { "1", "导入清标文件成功！" };
        }
        /// <summary>
        /// 导入刷标文件。
        /// </summary>
        public List<string> ImportKZJ()
        {
            try
            {
                //省平台清标XSD合法性检验
                Dictionary<string, string> dic = QingBiaoHelper.XSDHelper.ChecXSD(_projectType, _areaCode, "", "", _kzjQDFile, _xsdCheckPath, false);
                if (!Convert.ToBoolean(dic["boolValue"]))
                {
                    Log.Write2LogFiles("刷标文件不符合XSD规范！");
                    return new List<string>() { "0", dic["boolMessage"] };
                }
                string tempKzj = tfo.CopyFile(_kzjQDFile, "dispTemp.qdbs");
                if (!File.Exists(tempKzj))
                {
                    Log.Write2LogFiles("CP插件模板文件拷贝失败！");
                    return new List<string>() { "0", "CP插件模板文件拷贝失败！" };
                }

                //使用方法重写，解决Dll无法动态载入问题
                Type type = _assWrite.GetType("Alvorio.QB.Report.QBdoKZJHelper");
                object obj = Activator.CreateInstance(type);
                if (type.GetProperty("areaCode") != null)
                {
                    type.GetProperty("areaCode").SetValue(obj, _areaCode, null);
                }
                EventInfo showHanlder = type.GetEvent("showHandle");
                MethodInfo mi = this.GetType().GetMethod("QingBiaoProgressBar", BindingFlags.Instance | BindingFlags.NonPublic);
                Delegate handler = Delegate.CreateDelegate(showHanlder.EventHandlerType, this, mi);
                showHanlder.GetAddMethod().Invoke(obj, new object[] { handler });
                // Only the stream overload is called for KZJ, with the leading arguments "3", "1",
                // "1".
                type.GetMethod("DoQingBiao", new[] { typeof(string), typeof(string), typeof(string), typeof(Stream), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) }).Invoke(obj, new object[] { "3", "1", "1", tfo.FileToStream(tempKzj), db, conn, _projectType, "" });
            }
            catch (Exception e)
            {
                Log.Write2LogFiles("询标文件导入时失败！" + e.Message + Environment.NewLine + e.StackTrace);
                return new List<string>() { "0", "导入刷标文件失败！" + e.Message };
            }
            return new List<string>() { "1", "导入刷标文件成功！" };
        }
        /// <summary>
        /// 执行导入操作。
        /// </summary>
        public bool DoQingBiao()
        {
            try
            {
                // The helper is built on the plugin path, and its processEvent is routed to the
                // same progress handler the import helpers use.
                Alvorio.PingBiao.QingBiao.QingBiaoHelper qbh = new Alvorio.PingBiao.QingBiao.QingBiaoHelper(_fileWrite);
                qbh.processEvent += QingBiaoProgressBar;
                // The reset runs before CheckItem so the checks work on freshly reset data. The
                // connection is closed only when both calls succeed; after an exception it stays
                // open.
                qbh.QingBiaoReset("1", db, conn, _areaCode, _projectType);
                qbh.CheckItem("3", "1", "1", db, conn, _areaCode, _projectType);
                conn.Close();
            }
            catch (Exception e)
            {
                Log.Write2LogFiles("询标文件本地插件分析失败！" + e.Message + Environment.NewLine + e.StackTrace);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获取制作询标导入进度。
        /// </summary>
        /// <param name="stepName">提示消息</param>
        /// <param name="dWName">单位名称</param>
        /// <param name="dWGCName">单位工程名称</param>
        /// <param name="process">百分比</param>
        protected void QingBiaoProgressBar(string stepName, string dWName, string dWGCName, int process)
        {
            // Example: stepName "Step" with dWGCName "Unit1" shows "Unit1-Step"; with an empty
            // dWGCName only "Step" is shown. dWName is not used.
            string msg;
            if (string.IsNullOrEmpty(dWGCName))
            {
                msg = stepName;
            }
            else
            {
                msg = dWGCName + "-" + stepName;
            }
            // Messages containing the marker text "插件开始执行" are dropped, so they never move the bar
            // or change the labels.
            if (!msg.Contains("插件开始执行"))
            {
                formControlShow.SetProgressBar(_processBar, _processMsgLabel, _processPerLabel, process, msg);
            }
        }
        /// <summary>
        /// 获取文件导入进度。
        /// </summary>
        /// <param name="stepName">提示消息</param>
        /// <param name="percent">百分比</param>
        /// <param name="stepUserTime">分项耗时</param>
        protected void ImportProgressBar(string stepName, int percent, string stepUserTime)
        {
            // stepUserTime is accepted but not shown.
            formControlShow.SetProgressBar(_processBar, _processMsgLabel, _processPerLabel, percent, stepName);
        }

        /// <summary>
        /// Returns true when at least one check point is configured for the area after
        /// GetShowQBCheckPoint runs. When isHasKzj is true it also reloads the KZJ comparison data.
        /// A database error is logged and gives false.
        /// </summary>
        public bool GetOldQBQBResult(Database db, bool isHasKzj)
        {
            try
            {
                QingBiaoCommonHelper.GetShowQBCheckPoint(_areaCode);

                // With no configured check points the base data is not loaded and the method
                // returns false, which StartQingBiao reports as a mismatch.
                if (GlobalQingBiao.gSet.showDQCheckInfo != null && GlobalQingBiao.gSet.showDQCheckInfo.Count >= 1)
                {
                    //获取评标基本信息
                    OldQingBiaoDataHelper.GetQingBiaoDate(db, _areaCode);
                    // IsKzj is cleared and set again only after every KZJ loader has returned. An
                    // exception part way through therefore leaves it false.
                    GlobalQingBiao.gPro.IsKzj = false;
                    if (isHasKzj)
                    {
                        // The four KZJ lists are replaced with empty lists before the loaders run,
                        // so data from an earlier run does not carry over.
                        GlobalQingBiao.gDate.listKzjBj_TbZj = new List<string>();
                        GlobalQingBiao.gDate.listKzjBj_CsfHj = new List<string>();
                        GlobalQingBiao.gDate.listKzjBj_TbDj = new List<QingBiao_Data_KzjBj_TbDj>();
                        GlobalQingBiao.gDate.listKzjBj_RcjDj = new List<QingBiao_Data_KzjBj_RcjDj>();
                        //获取评标投标供应商
                        OldQingBiaoDataHelper.GetQingBiaoTbZj(db, _areaCode);
                        //获取评标超复核价
                        OldQingBiaoDataHelper.GetQingBiaoCsfHj(db, conn, _areaCode);
                        //评标投标人比例
                        OldQingBiaoDataHelper.GetQingBiaoZongHeUnitPrice(db);
                        // This test uses the global area code rather than the _areaCode field
                        // passed to the other calls.
                        if (GlobalQingBiao.gPro.AreaCode == "AHQB")
                        {
                            OldQingBiaoDataHelper.GetQingBiaoCSZongHeUnitPrice(db);
                        }
                        GlobalQingBiao.gPro.IsKzj = true;
                    }
                    return true;
                }
                logger.DebugFormat("未获取到清标核查点配置");
                return false;

            }
            catch (Exception err)
            {
                 logger.DebugFormat("评标时数据库读取失败！" + err.Message + Environment.NewLine + err.StackTrace);
            }
            return false;
        }

        /// <summary>
        /// Rebuilds gTbtz_Qdxx from the TB file and the database: five header strings plus a list
        /// of entries that each hold an index, a unit code and name, and the Qdjmssh and MachineMac
        /// values. Errors in the inner block are logged, the header strings are blanked, and the
        /// method still returns true.
        /// </summary>
        public bool GetOldQBTBTZ(Database db, string tbQDFile)
        {
            try
            {
                try
                {
                    // A new object with an empty list is created on every call. If the TB file
                    // does not exist, the method returns true with that empty list.
                    GlobalQingBiao.gDate.gTbtz_Qdxx = new QingBiao_Data_TbTz_Qdxx();
                    GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage = new List<QingBiao_Data_TbTz_QingDanMessage>();
                    if (File.Exists(tbQDFile))
                    {
                        DataTable dataTable;
                        try
                        {
                            logger.DebugFormat("---->开始提取清单XML中Dwgc清单序号信息---");
                            // The fields are blanked first so a getter that fails leaves "" rather
                            // than a value from an earlier run.
                            GlobalQingBiao.gDate.gTbtz_Qdxx.qdzbdl = "";
                            GlobalQingBiao.gDate.gTbtz_Qdxx.qdxmmc = "";
                            GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbdw = "";
                            GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbzj = "";
                            GlobalQingBiao.gDate.gTbtz_Qdxx.qdbdbm = "";
                            // The helper is dynamic, so each getter binds at run time. Each getter
                            // sits in its own empty catch so one failure does not stop the others.
                            // Every getter is called twice, once for the empty test and once for
                            // the value.
                            dynamic tbHelper = Activator.CreateInstance(_assWrite.GetType("Alvorio.QB.Report.QBdoOldQBTBHelper"));
                            try
                            {
                                GlobalQingBiao.gDate.gTbtz_Qdxx.qdzbdl = string.IsNullOrEmpty(tbHelper.GetQDZBDLFromXML(tbQDFile)) ? "" : tbHelper.GetQDZBDLFromXML(tbQDFile);
                            }
                            catch { }
                            try
                            {
                                GlobalQingBiao.gDate.gTbtz_Qdxx.qdxmmc = string.IsNullOrEmpty(tbHelper.GetQDXMMCFromXML(tbQDFile)) ? "" : tbHelper.GetQDXMMCFromXML(tbQDFile);
                            }
                            catch { }
                            try
                            {
                                GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbdw = string.IsNullOrEmpty(tbHelper.GetQDTBDWFromXML(tbQDFile)) ? "" : tbHelper.GetQDTBDWFromXML(tbQDFile);
                            }
                            catch { }
                            try
                            {
                                // The TBZJ getter's result goes through Convert.ToString, so a
                                // non-string return value is stored as text.
                                GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbzj = string.IsNullOrEmpty(Convert.ToString(tbHelper.GetQDTBZJFromXML(tbQDFile))) ? "" : Convert.ToString(tbHelper.GetQDTBZJFromXML(tbQDFile));
                            }
                            catch { }
                            try
                            {
                                GlobalQingBiao.gDate.gTbtz_Qdxx.qdbdbm = string.IsNullOrEmpty(tbHelper.GetQDBDBMFromXML(tbQDFile)) ? "" : tbHelper.GetQDBDBMFromXML(tbQDFile);
                            }
                            catch { }
                        }
                        catch (Exception err)
                        {
                            logger.DebugFormat("提取清单XML信息失败！" + err.Message + Environment.NewLine + err.StackTrace);
                        }

                        dataTable = null;
                        // The SQL comes from the configuration entry named "projectType". When
                        // that entry is missing, dataTable stays null and the XML branches below
                        // are used instead.
                        QingBiao_Sql_TBTZ projectType = OldQingBiaoDataHelper.GetTbtzSqlInfo("projectType");
                        if (projectType == null)
                        {
                            logger.DebugFormat("projectType为空");
                        }
                        else
                        {
                            dataTable = OldQingBiaoDataHelper.GetDataTable(db, projectType.Sql);
                        }

                        if (dataTable != null && dataTable.Rows.Count > 0)
                        {
                            // Columns are read by position: 0 is the unit number and 1 the unit
                            // name. Column 2 gives Qdjmssh, and MachineMac comes from column 4
                            // unless that is empty, in which case column 3 is used. Example:
                            // column 3 "A1" with an empty column 4 gives "A1".
                            for (int k = 0; k <= dataTable.Rows.Count - 1; k++)
                            {
                                QingBiao_Data_TbTz_QingDanMessage tzMessage = new QingBiao_Data_TbTz_QingDanMessage();
                                // Xh is the row position, so dropped rows leave gaps. If only rows
                                // 1 and 3 pass the test below, their Xh values are 1 and 3.
                                tzMessage.Xh = k + 1;
                                tzMessage.DwgcNo = dataTable.Rows[k][0].ToString();
                                tzMessage.Dwgc = dataTable.Rows[k][1].ToString();
                                tzMessage.Qdjmssh = (dataTable.Rows[k][2].ToString()).Trim();
                                tzMessage.MachineMac = Convert.ToString(dataTable.Rows[k][4]) == "" ? (dataTable.Rows[k][3].ToString()).Trim() : (dataTable.Rows[k][4].ToString()).Trim();
                                if ((tzMessage.Qdjmssh != null && tzMessage.Qdjmssh.Trim() != "") || (tzMessage.MachineMac != null && tzMessage.MachineMac.Trim() != ""))
                                {
                                    GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage.Add(tzMessage);
                                }
                            }
                        }
                        else if (!string.IsNullOrEmpty(GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock) && GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock.Contains("<TENDERERS>") && GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock.Contains("</TENDERERS>"))
                        {
                            int xh = 1;
                            XmlDocument doc = new XmlDocument();
                            // Clearing the resolver stops LoadXml from fetching external DTDs or
                            // entities while parsing the stored string.
                            doc.XmlResolver = null;
                            doc.LoadXml(GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock);
                            // The path is evaluated from the document node, so it matches only a
                            // root element named TENDERERS. A missing PROJECT_CODE or
                            // UNITPROJECT_NAME makes [0] null and throws, which the inner catch
                            // handles.
                            foreach (XmlElement item in doc.SelectNodes("TENDERERS"))
                            {
                                QingBiao_Data_TbTz_QingDanMessage tzMessage = new QingBiao_Data_TbTz_QingDanMessage();
                                tzMessage.Dwgc = item.GetElementsByTagName("PROJECT_CODE")[0].InnerText;
                                tzMessage.Qdjmssh = item.GetElementsByTagName("UNITPROJECT_NAME")[0].InnerText;
                                tzMessage.Xh = xh;
                                xh++;
                                GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage.Add(tzMessage);
                            }
                            // When qdMackey is set, each SIGN entry's MD5KEY is copied into
                            // MachineMac for every entry whose Dwgc equals that SIGN's
                            // PROJECT_CODE. Entries without a match keep a null MachineMac.
                            if (GlobalQingBiao.gDate.gTbtz_Qdxx.qdMackey != "" && GlobalQingBiao.gDate.gTbtz_Qdxx.qdMackey != null)
                            {
                                doc.LoadXml(GlobalQingBiao.gDate.gTbtz_Qdxx.qdMackey);
                                foreach (XmlElement item in doc.SelectNodes("SIGN"))
                                {
                                    string dwBh = item.GetElementsByTagName("PROJECT_CODE")[0].InnerText;
                                    string machineMac = (string)item.GetElementsByTagName("MD5KEY")[0].InnerText;
                                    foreach (QingBiao_Data_TbTz_QingDanMessage item1 in GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage)
                                    {
                                        if (item1.Dwgc == dwBh)
                                        {
                                            item1.MachineMac = machineMac;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The fallback adds a single entry with Xh 1 and an empty Dwgc.
                            // qdMackey and qdLock are used as raw text only when they are
                            // non-empty and do not contain the SIGN or TENDERERS tags; otherwise
                            // fixed placeholder text is stored.
                            QingBiao_Data_TbTz_QingDanMessage tzMessage = new QingBiao_Data_TbTz_QingDanMessage();
                            tzMessage.Xh = 1;
                            if (string.IsNullOrEmpty(GlobalQingBiao.gDate.gTbtz_Qdxx.qdMackey) || GlobalQingBiao.gDate.gTbtz_Qdxx.qdMackey.Contains("<SIGN>"))
                            {
                                tzMessage.MachineMac = "没有工程编号";
                            }
                            else
                            {
                                tzMessage.MachineMac = GlobalQingBiao.gDate.gTbtz_Qdxx.qdMackey;
                            }
                            if (string.IsNullOrEmpty(GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock) || GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock.Contains("<TENDERERS>"))
                            {
                                tzMessage.Qdjmssh = "没有工程名称";
                            }
                            else
                            {
                                tzMessage.Qdjmssh = string.IsNullOrEmpty(GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock) ? "没有工程名称" : GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock;
                            }
                            tzMessage.Dwgc = "";
                            // Both values are non-empty strings by this point, whether placeholder
                            // or raw text, so the fallback entry is added.
                            if (Convert.ToString(tzMessage.Qdjmssh) != "" && Convert.ToString(tzMessage.MachineMac) != "")
                            {
                                GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage.Add(tzMessage);
                            }
                        }
                        logger.DebugFormat("---->提取清单XML中Dwgc清单序号信息执行完成---");
                    }
                }
                catch (Exception err)
                {
                    logger.DebugFormat("读取TB清单中内容失败！" + err.Message + Environment.NewLine + err.StackTrace);
                    GlobalQingBiao.gDate.gTbtz_Qdxx.qdzbdl = "";
                    GlobalQingBiao.gDate.gTbtz_Qdxx.qdxmmc = "";
                    GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbdw = "";
                    GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbzj = "";
                    GlobalQingBiao.gDate.gTbtz_Qdxx.qdbdbm = "";
                }
                return true;
            }
            catch (Exception err)
            {
                logger.DebugFormat("获取清单特征信息失败！" + err.Message + Environment.NewLine + err.StackTrace);
            }

            return false;
        }

        /// <summary>
        /// Registered in the constructor, this replaces round for the connection. It rounds through
        /// decimal string formatting rather than binary floating point.
        /// </summary>
        [SQLiteFunction(Name = "round", Arguments = 2, FuncType = FunctionType.Scalar)]
        public class Round : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                // Convert.ToDecimal and Convert.ToInt32 throw on values they cannot convert, and
                // SQLite surfaces that exception as an error in the query.
                decimal value = Convert.ToDecimal(args[0]);
                int digits = Convert.ToInt32(args[1]);
                // A negative digit count returns the value unchanged instead of rounding to tens
                // or hundreds.
                if (digits < 0)
                {
                    return value;
                }
                // Builds a custom format with one "0" per digit: digits 2 gives "0.00" and digits
                // 0 gives "0".
                StringBuilder format = new StringBuilder();
                bool isNegative = false;
                if (digits > 0)
                {
                    format.Append("0.");
                    for (int i = 1; i <= digits; i++)
                    {
                        format.Append("0");
                    }
                }
                else
                {
                    format.Append("0");
                }
                // The absolute value is rounded and the sign is restored afterwards. Example:
                // -2.345 with digits 2 becomes 2.345, which formats as "2.35", parses to 2.35, and
                // is returned as -2.35.
                if (value < decimal.Zero)
                {
                    isNegative = true;
                    value = -value;
                }
                // Formatting rounds to the pattern's digits, and parsing the result gives the
                // rounded decimal. Both steps use the current culture, so the decimal separator
                // matches.
                value = decimal.Parse(value.ToString(format.ToString()));
                if (isNegative)
                {
                    value = -value;
                }
                return value;
            }
        }
    }
}
