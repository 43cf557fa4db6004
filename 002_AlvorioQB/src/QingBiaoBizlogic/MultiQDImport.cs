/*
 * Unpacks a tender or bid archive, checks selected extracted XML parts against XSD schemas, and
 * hands each part as a stream to an import object built by reflection from an externally loaded
 * assembly. The constructor loads that assembly, publishes it to the shared factory, and keeps the
 * database handles and progress controls. Each import method then creates a fresh ResultMulti
 * instance, wires its Update event to ImportProgressBar so the UI bar moves during the import,
 * connects it to the database and walks the extracted parts in turn. Outcomes come back as a
 * string dictionary whose Result entry is set to "1" on success or "0" on failure, with Exception
 * holding the message.
 */
using System;
using AlvorioSplitZTBFile;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Reflection;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.QB.QingBiaoHelper;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Windows.Forms;
using DSkin.Controls;

namespace Alvorio.QB.QingBiaoBizlogic
{
    /// <summary>
    /// One instance serves one tender file and one bid file, with a single database connection and
    /// one set of progress controls.
    /// </summary>
    public class MultiQDImport//清标单个导入业务逻辑
    {   

        public TempFileOperate tfo;
        public SplitZTBFileUtil splitZTB;
        FormControlShow formControlShow;
        /// <summary>
        /// 清标的程序集
        /// </summary>
        private Assembly _assWrite;
        private Database _db;
        private DbConnection _conn;
        private string _zbFile = "";
        private string _tbFile = "";
        private string _areaCode = "";
        private string _xsdCheckPath = "";
        private DSkin.Controls.DSkinProgressBar _processBar;
        private DSkinLabel _processMsgLabel;
        private DSkinLabel _processPerLabel;
        public MultiQDImport(string zbFile, string tbFile, Database db, DbConnection conn, string fileWrite,string areaCode, string xsdCheckPath,DSkinProgressBar bar,DSkinLabel msgLb,DSkinLabel percentLb)
        {
            tfo = new TempFileOperate();
            splitZTB = new SplitZTBFileUtil();

            _zbFile = zbFile;
            _tbFile = tbFile;
            _db = db;
            _conn = conn;
            _areaCode = areaCode;
            _xsdCheckPath = xsdCheckPath;
            // LoadFile needs an absolute path; a bad path throws here, and the constructor has no
            // try block, so the caller receives that exception.
            _assWrite = Assembly.LoadFile(fileWrite);
            _processBar = bar;
            _processMsgLabel = msgLb;
            _processPerLabel = percentLb;
            formControlShow = new FormControlShow();

            // This is a shared assignment on the factory type, so each new MultiQDImport replaces
            // the assembly that earlier instances set.
            Alvorio.PingBiao.QingBiao.QingBiaoFactory.QDassembly = _assWrite;

        }
 
        /// <summary>
        /// 清标 招标文件单个导入
        /// </summary>
        public Dictionary<string, string> MultiZBQDImport()
        {
            Dictionary<string, string> msgDic = new Dictionary<string, string>();
            try
            {
                // If the type is missing, GetType yields null and CreateInstance throws, which the
                // catch below turns into a Result of "0".
                Type resultType = _assWrite.GetType("Alvorio.PingBiao.QingBiao.ResultMulti");
                dynamic obj = Activator.CreateInstance(resultType);
                // Industry is set only when the loaded type exposes it, so assemblies without that
                // property still work.
                if (resultType.GetProperty("Industry") != null) { obj.Industry = _areaCode; }      //行业类型
                EventInfo updateHandlerEvtInfo = resultType.GetEvent("Update");
                MethodInfo updateProcessBarMethod = this.GetType().GetMethod("ImportProgressBar", BindingFlags.NonPublic | BindingFlags.Instance);
                // ImportProgressBar must match the event's delegate signature; a mismatch or a
                // missing Update event throws and ends up in the catch block.
                Delegate updateProcessBarDelegate = Delegate.CreateDelegate(updateHandlerEvtInfo.EventHandlerType, this, updateProcessBarMethod);
                updateHandlerEvtInfo.AddEventHandler(obj, updateProcessBarDelegate);

                // The call is bound at run time through dynamic, so the argument list must match
                // what the loaded type offers; the bid import uses a different overload.
                obj.ConnectDatabase("", _db, _conn);
                

                // The split result maps each extracted part name to its file path and also carries
                // a Result entry.
                Dictionary<string, string> zbDic = splitZTB.SplitNXZBZipFile(_zbFile);

                // A split result without a Result key throws KeyNotFoundException, which the catch
                // block reports.
                if (zbDic["Result"] == "Success")
                {
                    // Keys other than the four part names, Result included, match no branch and
                    // are skipped; parts are imported in the dictionary's enumeration order.
                    foreach (string key in zbDic.Keys)
                    {
                        if (key == "ZBXMXX" && File.Exists(zbDic["ZBXMXX"]))
                        {
                            // Project information is imported without a schema check, unlike the
                            // other tender parts.
                            obj.ImportNXZBXmxx("", tfo.FileToStream(zbDic["ZBXMXX"]), _db, _conn);
                        }
                        else if (key == "ZBSCLBL" && File.Exists(zbDic["ZBSCLBL"]))
                        {
                            // The tender path goes in the third argument; the bid checks pass
                            // their path in the fourth.
                            msgDic = QingBiaoHelper.XSDHelper.ChecXSD("ZBSCLBL", _areaCode, zbDic["ZBSCLBL"], "", "", _xsdCheckPath, false);
                            // The checker's Result is read as a boolean string; on failure the
                            // checker's own dictionary is returned, and any parts already imported
                            // stay in the database.
                            if (!Convert.ToBoolean(msgDic["Result"])) { return msgDic; }
                            obj.ImportNXZBSCLBL("", tfo.FileToStream(zbDic["ZBSCLBL"]), _db, _conn);
                        }
                        else if (key == "ZBJMFKSK" && File.Exists(zbDic["ZBJMFKSK"]))
                        {
                            msgDic = QingBiaoHelper.XSDHelper.ChecXSD("ZBJMFKSK", _areaCode, zbDic["ZBJMFKSK"], "", "", _xsdCheckPath, false);
                            if (!Convert.ToBoolean(msgDic["Result"])) { return msgDic; }
                            obj.ImportNXZBJMFKSK("", tfo.FileToStream(zbDic["ZBJMFKSK"]), _db, _conn);
                        }
                        else if (key == "ZBFBFXWJ" && File.Exists(zbDic["ZBFBFXWJ"]))
                        {
                            msgDic = QingBiaoHelper.XSDHelper.ChecXSD("ZBFBFXWJ", _areaCode, zbDic["ZBFBFXWJ"], "", "", _xsdCheckPath, false);
                            if (!Convert.ToBoolean(msgDic["Result"])) { return msgDic; }
                            obj.ImportNXZBFBFXWJ("", tfo.FileToStream(zbDic["ZBFBFXWJ"]), _db, _conn);
                        }
                    }

                    // msgDic may still be the last checker's dictionary, so the indexer overwrites
                    // its entries and turns its boolean Result into "1".
                    msgDic["Content"] = "";
                    msgDic["Result"] = "1";
                }
                else
                {
                    Log.Write2LogFiles("解压文件出错");

                    // Add cannot hit duplicates here because no schema check has run on this path,
                    // so msgDic is still empty.
                    msgDic.Add("Exception", "解压文件出错");
                    msgDic.Add("Result", "0");
                }

            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("招标文件信息，数据生成Dset出错，\r\n提示信息:" + ex.Message + Environment.NewLine + ex.StackTrace);
                // The indexer is used because msgDic may already hold Result or Exception from a
                // schema check.
                msgDic["Exception"] = "招标文件信息，数据生成Dset出错，\r\n提示信息:" + ex.Message + Environment.NewLine + ex.StackTrace;
                msgDic["Result"] = "0";
            }
            return msgDic;
        }

        /// <summary>
        /// 清标 投标文件单个导入
        /// </summary>
        public Dictionary<string, string> MultiTBQDImport()
        {
            Dictionary<string, string> msgDic = new Dictionary<string, string>();
            try
            {
                Type resultType = _assWrite.GetType("Alvorio.PingBiao.QingBiao.ResultMulti");
                dynamic obj = Activator.CreateInstance(resultType);
                if (resultType.GetProperty("Industry") != null) { obj.Industry = _areaCode; }      //行业类型
                EventInfo updateHandlerEvtInfo = resultType.GetEvent("Update");
                MethodInfo updateProcessBarMethod = this.GetType().GetMethod("ImportProgressBar", BindingFlags.NonPublic | BindingFlags.Instance);
                Delegate updateProcessBarDelegate = Delegate.CreateDelegate(updateHandlerEvtInfo.EventHandlerType, this, updateProcessBarMethod);
                updateHandlerEvtInfo.AddEventHandler(obj, updateProcessBarDelegate);

                // Unlike the tender import, this connection call passes two fixed strings ahead of
                // the database handles.
                obj.ConnectDatabase("61ad7098-f0f1-4fbf-9e42-141d9e349bb0", "v2.1", _db, _conn);
                Dictionary<string, string> tbDic = splitZTB.SplitNXTBZipFile(_tbFile);
                if (tbDic["Result"] == "Success")
                {
                    foreach (string key in tbDic.Keys)
                    {
                        // Base information is imported without a schema check, as with the tender
                        // project information.
                        if (key == "TBBASEINFOR" && File.Exists(tbDic["TBBASEINFOR"]))
                        {
                            // The three empty strings fill the leading parameters the bid import
                            // methods expect before the stream.
                            obj.ImportNXTBXmxx("", "", "", tfo.FileToStream(tbDic["TBBASEINFOR"]), _db, _conn);
                        }
                       
                        else if (key == "TBXMBM" && File.Exists(tbDic["TBXMBM"]))
                        {
                            msgDic = QingBiaoHelper.XSDHelper.ChecXSD("TBXMBM", _areaCode, "", tbDic["TBXMBM"], "", _xsdCheckPath, false);
                            // Returning early here stops the loop, so later bid parts are not
                            // imported.
                            if (!Convert.ToBoolean(msgDic["Result"])) { return msgDic; }
                            obj.ImportNXTBXMBM("", "", "", tfo.FileToStream(tbDic["TBXMBM"]), _db, _conn);
                        }
                        else if (key == "TBXMZDSCLBL" && File.Exists(tbDic["TBXMZDSCLBL"]))
                        {
                            msgDic = QingBiaoHelper.XSDHelper.ChecXSD("TBXMZDSCLBL", _areaCode, "", tbDic["TBXMZDSCLBL"], "", _xsdCheckPath, false);
                            if (!Convert.ToBoolean(msgDic["Result"])) { return msgDic; }
                            obj.ImportNXTBZDSCLBL("", "", "", tfo.FileToStream(tbDic["TBXMZDSCLBL"]), _db, _conn);
                        }
                        else if (key == "TBWLDMB" && File.Exists(tbDic["TBWLDMB"]))
                        {
                            msgDic = QingBiaoHelper.XSDHelper.ChecXSD("TBWLDMB", _areaCode, "", tbDic["TBWLDMB"], "", _xsdCheckPath, false);
                            if (!Convert.ToBoolean(msgDic["Result"])) { return msgDic; }
                            obj.ImportNXTBWLDMB("", "", "", tfo.FileToStream(tbDic["TBWLDMB"]), _db, _conn);
                        }
                        else if (key == "TBWLDXXSKB" && File.Exists(tbDic["TBWLDXXSKB"]))
                        {
                            msgDic = QingBiaoHelper.XSDHelper.ChecXSD("TBWLDXXSKB", _areaCode, "", tbDic["TBWLDXXSKB"], "", _xsdCheckPath, false);
                            if (!Convert.ToBoolean(msgDic["Result"])) { return msgDic; }
                            obj.ImportNXTBWLDXXSKB("", "", "", tfo.FileToStream(tbDic["TBWLDXXSKB"]), _db, _conn);
                        }
                    }
                    // Same overwrite as the tender path: "1" replaces any boolean Result left by a
                    // schema check.
                    msgDic["Content"] = "";
                    msgDic["Result"] = "1";
                }
                else
                {
                    Log.Write2LogFiles("解压投标文件出错");

                    msgDic.Add("Exception", "解压投标文件出错");
                    msgDic.Add("Result", "0");
                }

            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("投标文件信息，数据生成Dset出错，\r\n提示信息:" + ex.Message + Environment.NewLine + ex.StackTrace);
                // Add is used only when neither key exists; otherwise the indexer writes both, so
                // the outcome is the same Exception and Result in either branch.
                if (!msgDic.ContainsKey("Result") && !msgDic.ContainsKey("Exception"))
                {
                    msgDic.Add("Exception", "投标文件信息，数据生成Dset出错，\r\n提示信息:" + ex.Message + Environment.NewLine + ex.StackTrace);
                    msgDic.Add("Result", "0");
                }
                else
                {
                    msgDic["Exception"] = "投标文件信息，数据生成Dset出错，\r\n提示信息:" + ex.Message + Environment.NewLine + ex.StackTrace;
                    msgDic["Result"] = "0";
                }
            }
            return msgDic;
        }



        /// <param name="stepName">清标步骤</param>
        /// <param name="percent">进度</param>
        /// <param name="stepUserTime">用时</param>
        protected void ImportProgressBar(string stepName, int percent, string stepUserTime)
        {
            // Called through the Update event of the loaded import object; only the percentage and
            // step name reach the progress bar and labels.
            formControlShow.SetProgressBar(_processBar, _processMsgLabel, _processPerLabel,percent, stepName);
        }
    }
}
