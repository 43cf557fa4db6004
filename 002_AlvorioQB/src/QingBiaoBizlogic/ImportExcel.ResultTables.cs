/*
 * Copies check results into SQLite result tables, and separately writes a DataSet to an Excel
 * file. Five table schemas are loaded once per instance through DBInfoHepler.getDBInfo. Most
 * export methods share one pattern: they get a list of result items, either from a QingBiaoQuery
 * call for GlobalQingBiao.QingBiao_ProID or from a static GlobalQingBiao collection indexed by a
 * string key; they build an empty DataTable with the target table's columns; they add one row per
 * item stamped with the current project ID; then they call Db().BulkInsert. SaveQingBiaoDataToDB
 * runs SQLiteHelperSon.StartUpdate before ExportAnBiao, and it turns any exception into a false
 * result.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoHelper.DBSqliteHelper;
using System.Collections.Generic;
using Alvorio.QB.QingBiaoModel;

namespace Alvorio.QB.QingBiaoBizlogic
{
    public partial class ImportExcel
    {
        /// <summary>
        /// Each of these schemas is fetched when the instance is constructed. ExportQD_Data_DanWei
        /// and ExportAnBiao only append rows to dt_QD_Data_DanWei and dt_QingBiao_Data_AnBiao in
        /// memory; they write nothing to the database themselves.
        /// </summary>
        private DataTable dt_QD_Data_DanWei = DBInfoHepler.getDBInfo("QD_Data_DanWei");
        /// <summary>
        /// Its row count decides whether SaveQingBiaoDataToDB does any work. If it has zero rows,
        /// that method does nothing and still returns true.
        /// </summary>
        private DataTable dt_QingBiao_Date = DBInfoHepler.getDBInfo("QingBiao_Date");
        private DataTable dt_QingBiao_Data_AnBiao = DBInfoHepler.getDBInfo("QingBiao_Data_AnBiao");
        /// <summary>
        /// ExportQD_TB_QingDan takes the Db() connection and the count argument for its bulk insert
        /// from this table.
        /// </summary>
        private DataTable dt_QD_TB_QingDan = DBInfoHepler.getDBInfo("QD_TB_QingDan");
        /// <summary>
        /// Inside ExportQingBiao_Date_QingDanItem, a local variable with this same name hides this
        /// field.
        /// </summary>
        private DataTable dt_QingBiao_Date_QingDanItem = DBInfoHepler.getDBInfo("QingBiao_Date_QingDanItem");

        //导出到Excel
        public bool ShowSelectFileDialogAndExportToExcel(DataSet dsSource, string strFileName)
        {
            // The result stays false unless the export call below returns without throwing.
            bool success = false;
            // For a null DataSet or one with no tables, the user sees a message box and the method
            // returns false before any file work.
            if (dsSource == null || dsSource.Tables.Count < 1)
            {
                if (dsSource == null || dsSource.Tables.Count <= 0)
                {
                    MessageBox.Show(@"数据集中没有记录...");
                    return success;
                }
            }

            DateTime _start = DateTime.Now;
            // Both branches give the same result, so the extension is always appended to the name
            // passed in. For example, "D:\out\result" becomes "D:\out\result.Xls".
            // ExportToExcel.Export, however, receives strFileName without the extension.
            string fullFileName=(string.IsNullOrEmpty(strFileName) ? (strFileName + ".Xls") : (strFileName + ".Xls"));
            // If the target file is already open in Excel, nothing is written and the method
            // returns false without showing a message.
            if (!QingBiaoCommonHelper.IsExcelOpen(fullFileName)) //是否已经打开Excel
            {
                // An exception thrown here is not caught and leaves this method before success is
                // set.
                ExportToExcel.Export(dsSource, strFileName);
                success = true;
                DateTime _end = DateTime.Now;
                // The logged duration covers only the Excel generation, measured from _start.
                Console.WriteLine(@"生成Excel  " + fullFileName + @" 耗时" + (_end - _start));
                // This modal dialog blocks until the user closes it. Only an OK result opens the
                // output folder.
                if (FrmEditQbProp.frmExportExcelTishi.ShowDialog() == DialogResult.OK)
                {
                    // The directory part of the path is opened, not the file itself. For example,
                    // "D:\out\result.Xls" gives "D:\out", which Process.Start shows in the shell.
                    var _path = Path.GetDirectoryName(fullFileName);
                    System.Diagnostics.Process.Start(_path);
                }
                // This second timing starts after generation, so it also includes the time the
                // user spent in the dialog and the folder launch.
                Console.WriteLine(@"写入文件 耗时" + (DateTime.Now - _end));
            }
            return success;
        }


        //---------------2014-8-8 清标数据导入到数据库作为清标结果----开始
        public bool SaveQingBiaoDataToDB()
        {
            // The method returns true whenever no exception escapes, including when there was
            // nothing to save.
            bool isOK = false;
            try
            {

                // Saving is skipped entirely when the dt_QingBiao_Date schema table holds no rows.
                if (this.dt_QingBiao_Date.Rows.Count > 0)
                {

                    //清标过程切屏，停止0.5秒
                    System.Threading.Thread.Sleep(500);

                    // StartUpdate has to run before the export that follows, so the earlier result
                    // data is gone before new rows arrive.
                    SQLiteHelperSon.StartUpdate();//插入数据之前，先要清空原有数据

                    // ExportAnBiao is the only export this method triggers. The other Export
                    // methods must be called separately.
                    this.ExportAnBiao();//暗标
                }
                isOK = true;
            }
            catch(Exception ex)
            {
                // The exception is swallowed after being logged. The caller sees only the false
                // return value and the incremented failure counter.
                Console.WriteLine(ex.Message + Environment.NewLine+ ex.StackTrace + Environment.NewLine);
                // This is a shared static counter, so failures add up across calls and across
                // instances.
                GlobalQingBiao.ImportQingBiaoFailCnt++;
                Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("清标过程中操作SQLite数据，出现错误，详细信息：" + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
            }
            return isOK;
        }


        //导出单位工程
        public void ExportQD_Data_DanWei()
        {
            // The units for the current project are read through QingBiaoQuery. The ID comes from
            // the global state, not from a parameter.
            QingBiaoQuery query = new QingBiaoQuery();
            List<QD_Data_DanWei> dt_AnBiao = query.Query_QD_Data_DanWei(new QingBiao_Pro() { QingBiao_ProID=GlobalQingBiao.QingBiao_ProID});
            
            if (dt_AnBiao.Count > 0)
            {
                for (int i = 0; i < dt_AnBiao.Count; i++)
                {
                    // Rows go into the instance's dt_QD_Data_DanWei table only. Calling the method
                    // again appends duplicate rows.
                    DataRow dr = this.dt_QD_Data_DanWei.NewRow();
                    dr["QingBiao_ProID"] = GlobalQingBiao.QingBiao_ProID;
                    // The model property DanWeiGCNo maps to the column DanWeiNo, and DanWeiGCName
                    // maps to DanWeiName.
                    dr["DanWeiNo"] = dt_AnBiao[i].DanWeiGCNo;
                    dr["DanWeiName"] = dt_AnBiao[i].DanWeiGCName;
                    dr["XH"] = dt_AnBiao[i].XH;
                    dr["Mc"] = dt_AnBiao[i].Mc;
                    dr["Unit"] = dt_AnBiao[i].Unit;
                    // RuLV is stored as its string form.
                    dr["RuLV"] = Convert.ToString(dt_AnBiao[i].RuLV);
                    dr["LiCheng"] = dt_AnBiao[i].Licheng;
                    dr["ZaoJia"] = dt_AnBiao[i].ZaoJia;
                    dr["ZongJia"] = dt_AnBiao[i].ZongJia;
                    dt_QD_Data_DanWei.Rows.Add(dr);
                }
            }
        }

        //导出暗标
        public void ExportAnBiao()
        {
            // Three conditions must all hold before a row is added: a positive project ID, a
            // positive QingBiaoTime, and an error file that exists on disk. If any of them fails,
            // the method adds nothing and reports nothing.
            if(GlobalQingBiao.QingBiao_ProID > 0)
            {
                QingBiaoQuery query = new QingBiaoQuery();
                QingBiao_Pro proInfo = new QingBiao_Pro() { QingBiao_ProID = GlobalQingBiao.QingBiao_ProID };
                // This query returns a single QingBiao_Date whose AnBiaoInfo supplies every column
                // written below.
                QingBiao_Date qbInfo = query.Query_QingBiao_Data_AnBiao_Info(proInfo);
                if (qbInfo.QingBiaoTime > 0)
                {
                    string filePath = qbInfo.AnBiaoInfo.ErrFilePath;
                    // The check is made against the local file system at the moment of the call.
                    if (File.Exists(filePath))
                    {
                        // At most one row is appended per call, into the in-memory
                        // dt_QingBiao_Data_AnBiao table.
                        DataRow dr = this.dt_QingBiao_Data_AnBiao.NewRow();
                        dr["QingBiao_ProID"] = GlobalQingBiao.QingBiao_ProID;
                        // ErrCnt is stored as its string form.
                        dr["ErrCnt"] = Convert.ToString(qbInfo.AnBiaoInfo.ErrCnt);
                        dr["ErrOBJ"] = qbInfo.AnBiaoInfo.ErrOBJ;
                        dr["ErrURL"] = qbInfo.AnBiaoInfo.ErrURL;
                        dr["ErrFilePath"] = qbInfo.AnBiaoInfo.ErrFilePath;
                        dr["ErrFileName"] = qbInfo.AnBiaoInfo.ErrFileName;
                        dt_QingBiao_Data_AnBiao.Rows.Add(dr);
                    }
                }
            }
        }

        /// <summary>
        /// Rows go into the DataTable the caller passes in, which must already have every column
        /// assigned below. Nothing is written to the database here. ckQD_Data_Errors must not be
        /// null, because its Count is read first.
        /// </summary>
        public void ExportQD_Data_Errors(DataTable dt, List<QD_Data_Errors> ckQD_Data_Errors)
        {

            if (ckQD_Data_Errors.Count > 0)
            {
                for (int i = 0; i < ckQD_Data_Errors.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    // The project ID comes from GlobalQingBiao, not from the error items.
                    dr["QingBiao_ProID"] = GlobalQingBiao.QingBiao_ProID;
                    dr["DanWeiGCNo"] = ckQD_Data_Errors[i].DanWeiGCNo;
                    dr["DanWeiGCName"] = ckQD_Data_Errors[i].DanWeiGCName;
                    dr["Bh"] = ckQD_Data_Errors[i].Bh;
                    dr["Mc"] = ckQD_Data_Errors[i].Mc;
                    dr["Summary"] = ckQD_Data_Errors[i].Summary;
                    dr["StrError"] = ckQD_Data_Errors[i].StrError;
                    dr["StrRight"] = ckQD_Data_Errors[i].StrRight;
                    dt.Rows.Add(dr);
                }
            }
        }

        //导出清单符合性检测结果
        public void ExportQingDanAccordCheck()
        {
            QingBiaoQuery query = new QingBiaoQuery();
            QingBiao_Pro pro_info = new QingBiao_Pro() { QingBiao_ProID = GlobalQingBiao.QingBiao_ProID };

            // The check results come from a database query for the current project, not from a
            // GlobalQingBiao collection.
            List<QingBiao_Date_QingDanAccordCheck> ckPayItems = query.Query_QingBiao_Date_QingDanAccordCheck(pro_info);

            if (ckPayItems.Count > 0)
            {
                // WHERE 1=2 is never true, so the query returns no rows, only the column layout of
                // QingBiao_Date_QingDanAccordCheck. New rows built from it match the table's
                // columns.
                DataTable dt = SQLiteHelperSon.ExcuteDataSetBySQL("SELECT * FROM QingBiao_Date_QingDanAccordCheck WHERE 1=2").Tables[0];
                for (int i = 0; i < ckPayItems.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    dr["QingBiao_ProID"] = GlobalQingBiao.QingBiao_ProID;
                    dr["DanWeiGCNo"] = ckPayItems[i].DanWeiGCNo;
                    dr["DanWeiGCName"] = ckPayItems[i].DanWeiGCName;
                    dr["QingDanNO"] = ckPayItems[i].QingDanNO;
                    dr["QingDanName"] = ckPayItems[i].QingDanName;
                    dr["ErrorType"] = ckPayItems[i].ErrorType;
                    dr["ErrorContent"] = ckPayItems[i].ErrorContent;
                    dr["RightContent"] = ckPayItems[i].RightContent;
                    dt.Rows.Add(dr);
                }
                // All rows gathered above are sent in one bulk insert. The last argument is the
                // number of rows in dt.
                dt.Db().BulkInsert("QingBiao_Date_QingDanAccordCheck",dt, dt.Rows.Count);
            }
            else
            {
                // This is the only export here with a fallback: when the query finds no results,
                // GlobalQingBiao.Insert3ItemsToQingBiao_Date_QingDan runs instead of an insert.
                GlobalQingBiao.Insert3ItemsToQingBiao_Date_QingDan();
            }
        }

        //导出工程量清单明细
        public void ExportQD_TB_QingDan()
        {//QD_TB_QingDan
            // The list stored under key "3-1" in list_QingDanItems is used. The result is null
            // when the collection itself is null, and the method then does nothing.
            List<QD_TB_QingDan> QingBiao_Date_QingDan = GlobalQingBiao.list_QingDanItems==null?null:GlobalQingBiao.list_QingDanItems["3-1"];
            if (QingBiao_Date_QingDan !=null && QingBiao_Date_QingDan.Count > 0)
            {
                List<QD_TB_QingDan> list_ingDan_Item = new List<QD_TB_QingDan>();

                for (int i = 0; i < QingBiao_Date_QingDan.Count; i++)
                {
                    // Only these seven fields are copied into new objects. Any other property of
                    // the source items, including a project ID, is left at its default.
                    QD_TB_QingDan item =new QD_TB_QingDan
                    {
                        DanWeiGCNo = QingBiao_Date_QingDan[i].DanWeiGCNo,
                        DanWeiGCName = QingBiao_Date_QingDan[i].DanWeiGCName,
                        Bh = QingBiao_Date_QingDan[i].Bh,
                        Mc = QingBiao_Date_QingDan[i].Mc,
                        Sl = QingBiao_Date_QingDan[i].Sl,
                        Dw = QingBiao_Date_QingDan[i].Dw,
                        Dj = QingBiao_Date_QingDan[i].Dj,
                    };
                    list_ingDan_Item.Add(item);
                }
                // Unlike the DataRow-based exports, this one passes a list of model objects to
                // BulkInsert. The returned object is disposed straight away.
                dt_QD_TB_QingDan.Db().BulkInsert("QD_TB_QingDan", list_ingDan_Item, dt_QD_TB_QingDan.Rows.Count).Dispose();
            }
        }

        public void ExportQingBiao_Date_QingDanItem()
        {//QingBiao_Date_QingDanItem
            // The list comes from key "3-2" of list_QingDanItems. This local hides the field of
            // the same name, so the Db() call below is made on the list, not on the DataTable.
            List<QingBiao_Date_QingDanItem> dt_QingBiao_Date_QingDanItem = GlobalQingBiao.list_QingDanItems==null?null:GlobalQingBiao.list_QingDanItems["3-2"] ;
            if (dt_QingBiao_Date_QingDanItem!=null && dt_QingBiao_Date_QingDanItem.Count > 0)
            {
                List<QingBiao_Date_QingDanItem> list_Date_QingDanItem = new List<QingBiao_Date_QingDanItem>();

                for (int i = 0; i < dt_QingBiao_Date_QingDanItem.Count; i++)
                {
                    // Seven fields are copied into fresh objects, following the same pattern as
                    // ExportQD_TB_QingDan.
                    QingBiao_Date_QingDanItem item =new QingBiao_Date_QingDanItem
                    {
                        DanWeiGCNo = dt_QingBiao_Date_QingDanItem[i].DanWeiGCNo,
                            DanWeiGCName = dt_QingBiao_Date_QingDanItem[i].DanWeiGCName,
                            QingDanNO  = dt_QingBiao_Date_QingDanItem[i].QingDanNO,
                            QingDanName = dt_QingBiao_Date_QingDanItem[i].QingDanName,
                            Quantity  = dt_QingBiao_Date_QingDanItem[i].Quantity,
                            Unit  = dt_QingBiao_Date_QingDanItem[i].Unit,
                            ZongHeUnitPrice = dt_QingBiao_Date_QingDanItem[i].ZongHeUnitPrice
                    };

                    list_Date_QingDanItem.Add(item);
                }
                // The count passed here is the number of copied items.
                dt_QingBiao_Date_QingDanItem.Db().BulkInsert("QingBiao_Date_QingDanItem", list_Date_QingDanItem, list_Date_QingDanItem.Count).Dispose();
            }
        }



        public void ExportMeasureAccordCheck()
        {
            // The measure checks are stored in list_MeasureAccords under key "4-1". This export
            // and the next two read keys "4-2" and "4-3" from the same collection.
            List<QingBiao_Date_MeasureAccordCheck> ckMeasures = GlobalQingBiao.list_MeasureAccords==null?null:GlobalQingBiao.list_MeasureAccords["4-1"];
            if (ckMeasures!=null && ckMeasures.Count > 0)
            {
                // An empty result set with the table's columns serves as the row template, as in
                // ExportQingDanAccordCheck.
                DataTable dt = SQLiteHelperSon.ExcuteDataSetBySQL("SELECT * FROM QingBiao_Date_MeasureAccordCheck WHERE 1=2").Tables[0];
                for (int i = 0; i < ckMeasures.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    // Every row gets the current global project ID, so results from different
                    // projects can be told apart in the shared table.
                    dr["QingBiao_ProID"] = GlobalQingBiao.QingBiao_ProID;
                    dr["XH"] = ckMeasures[i].XH;
                    dr["DanWeiGCNo"] = ckMeasures[i].DanWeiGCNo;
                    dr["DanWeiGCName"] = ckMeasures[i].DanWeiGCName;
                    dr["MeasureItemName"] = ckMeasures[i].MeasureItemName;
                    dr["ErrorType"] = ckMeasures[i].ErrorType;
                    dr["ErrorDescription"] = ckMeasures[i].ErrorDescription;
                    dr["ErrorContent"] = ckMeasures[i].ErrorContent;
                    dr["RightContent"] = ckMeasures[i].RightContent;
                    dt.Rows.Add(dr);
                }
                // The object returned by BulkInsert is disposed as soon as the insert finishes.
                dt.Db().BulkInsert("QingBiao_Date_MeasureAccordCheck", dt, dt.Rows.Count).Dispose();
            }
        }

        public void ExportQingDanXMCheck()
        {
            // The items stored under "4-2" have lower-case properties lb, xh, mc, fl and je. These
            // are copied to columns of the same names.
            List<QingBiao_Date_MeasuresXMCheck> ckMeasureXMs = GlobalQingBiao.list_MeasureAccords==null?null:GlobalQingBiao.list_MeasureAccords["4-2"];
            if (ckMeasureXMs!=null && ckMeasureXMs.Count > 0)
            {
                // The target here is QingBiao_Date_MeasuresXMCheck, whose name differs from this
                // method's name.
                DataTable dt = SQLiteHelperSon.ExcuteDataSetBySQL("SELECT * FROM QingBiao_Date_MeasuresXMCheck WHERE 1=2").Tables[0];

                for (int i = 0; i < ckMeasureXMs.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    dr["QingBiao_ProID"] = GlobalQingBiao.QingBiao_ProID;
                    dr["DanWeiGCNo"] = ckMeasureXMs[i].DanWeiGCNo;
                    dr["DanWeiGCName"] = ckMeasureXMs[i].DanWeiGCName;
                    dr["lb"] = ckMeasureXMs[i].lb;
                    dr["xh"] = ckMeasureXMs[i].xh;
                    dr["mc"] = ckMeasureXMs[i].mc;
                    dr["fl"] = ckMeasureXMs[i].fl;
                    dr["Unit"] = ckMeasureXMs[i].Unit;
                    dr["je"] = ckMeasureXMs[i].je;
                    dt.Rows.Add(dr);
                }
                dt.Db().BulkInsert("QingBiao_Date_MeasuresXMCheck", dt, dt.Rows.Count).Dispose();
            }
        }

        public void ExportQingDanCsXmCheck()
        {
            // The items stored under "4-3" go into QD_CsXm_QingDan. Only the project ID, unit
            // fields, lb, xh, mc and Unit are filled.
            List<QD_CsXm_QingDan> ckCsXMs = GlobalQingBiao.list_MeasureAccords==null?null:GlobalQingBiao.list_MeasureAccords["4-3"];

            if (ckCsXMs!=null && ckCsXMs.Count > 0)
            {
                DataTable dt = SQLiteHelperSon.ExcuteDataSetBySQL("SELECT * FROM QD_CsXm_QingDan WHERE 1=2").Tables[0];

                for (int i = 0; i < ckCsXMs.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    dr["QingBiao_ProID"] = GlobalQingBiao.QingBiao_ProID;
                    dr["DanWeiGCNo"] = ckCsXMs[i].DanWeiGCNo;
                    dr["DanWeiGCName"] = ckCsXMs[i].DanWeiGCName;
                    dr["lb"] = ckCsXMs[i].lb;
                    dr["xh"] = ckCsXMs[i].xh;
                    dr["mc"] = ckCsXMs[i].mc;
                    dr["Unit"] = ckCsXMs[i].Unit;
                    dt.Rows.Add(dr);
                }
                dt.Db().BulkInsert("QD_CsXm_QingDan", dt, dt.Rows.Count).Dispose();
            }
        }

        public void ExportOtherAccordCheck()
        {
            QingBiaoQuery query = new QingBiaoQuery();
            QingBiao_Pro pro_info = new QingBiao_Pro() { QingBiao_ProID = GlobalQingBiao.QingBiao_ProID };

            // Like ExportQingDanAccordCheck, this export queries the database rather than reading
            // a GlobalQingBiao collection. An empty result inserts nothing and has no fallback.
            List<QingBiao_Date_OtherAccordCheck> ckOthers = query.Query_QingBiao_Date_OtherAccordCheck(pro_info);

            if (ckOthers.Count > 0)
            {
                // Every column assigned below has to exist in the QingBiao_Date_OtherAccordCheck
                // table, or the row indexer throws.
                DataTable dt = SQLiteHelperSon.ExcuteDataSetBySQL("SELECT * FROM QingBiao_Date_OtherAccordCheck WHERE 1=2").Tables[0];

                for (int i = 0; i < ckOthers.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    dr["QingBiao_ProID"] = GlobalQingBiao.QingBiao_ProID;
                    dr["DanWeiGCNo"] = ckOthers[i].DanWeiGCNo;
                    dr["DanWeiGCName"] = ckOthers[i].DanWeiGCName;
                    dr["XH"] = ckOthers[i].XH;
                    dr["ItemName"] = ckOthers[i].ItemName;
                    dr["ErrorType"] = ckOthers[i].ErrorType;
                    dr["ErrorDescription"] = ckOthers[i].ErrorDescription;
                    dr["ErrorContent"] = ckOthers[i].ErrorContent;
                    dr["RightContent"] = ckOthers[i].RightContent;
                    dt.Rows.Add(dr);
                }

                
                dt.Db().BulkInsert("QingBiao_Date_OtherAccordCheck", dt, dt.Rows.Count).Dispose();
            }
        }

        public void ExportQingBiao_Date_QuFeiCheck()
        {
            QingBiaoQuery query = new QingBiaoQuery();
            QingBiao_Pro pro_info = new QingBiao_Pro() { QingBiao_ProID = GlobalQingBiao.QingBiao_ProID };

            // The fee checks come from Query_QingBiao_Date_QuFei_Accord, written to the
            // QingBiao_Date_QuFeiCheck table.
            List<QingBiao_Date_QuFeiCheck> ckQuFeis = query.Query_QingBiao_Date_QuFei_Accord(pro_info);

            if (ckQuFeis.Count > 0)
            {
                // The empty table comes from QingBiaoQuery.GetDTColumns for the
                // QingBiao_Date_QuFeiCheck type, not from a WHERE 1=2 query. It must contain every
                // column assigned below.
                DataTable dt =QingBiaoQuery.GetDTColumns(typeof(QingBiao_Date_QuFeiCheck));

                for (int i = 0; i < ckQuFeis.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    dr["QingBiao_ProID"] = GlobalQingBiao.QingBiao_ProID;
                    dr["DanWeiGCNo"] = ckQuFeis[i].DanWeiGCNo;
                    dr["DanWeiGCName"] = ckQuFeis[i].DanWeiGCName;
                    dr["QuFeiName"] = ckQuFeis[i].QuFeiName;
                    dr["QuFeiJS"] = ckQuFeis[i].QuFeiJS;
                    dr["FeiLv"] = ckQuFeis[i].FeiLv;
                    dr["TouBiaoPriced"] = ckQuFeis[i].TouBiaoPriced;
                    // GuiDingFL_show is written under the column name GuiDingFL_show.
                    dr["GuiDingFL_show"] = ckQuFeis[i].GuiDingFL_show;
                    dr["CalPrice"] = ckQuFeis[i].CalPrice;
                    dt.Rows.Add(dr);
                }
                dt.Db().BulkInsert("QingBiao_Date_QuFeiCheck", dt,dt.Rows.Count).Dispose();
            }
        }

        //导出资料符合性
        public void ExportQingDanZlCheck()
        {
            // list_AccordChecked holds several result lists under keys "5-1" to "5-5". This one
            // reads "5-1" and writes QingBiao_Date_ZlCheck.
            List<QingBiao_Date_ZlCheck> ckQingDanZls = GlobalQingBiao.list_AccordChecked==null?null:GlobalQingBiao.list_AccordChecked["5-1"];

            if (ckQingDanZls!=null && ckQingDanZls.Count > 0)
            {
                DataTable dt = SQLiteHelperSon.ExcuteDataSetBySQL("SELECT * FROM QingBiao_Date_ZlCheck WHERE 1=2").Tables[0];

                for (int i = 0; i < ckQingDanZls.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    dr["QingBiao_ProID"] = GlobalQingBiao.QingBiao_ProID;
                    dr["DanWeiGCNo"] = ckQingDanZls[i].DanWeiGCNo;
                    dr["DanWeiGCName"] = ckQingDanZls[i].DanWeiGCName;
                    // The model property Xh is written to the column XH.
                    dr["XH"] = ckQingDanZls[i].Xh;
                    dr["ZlName"] = ckQingDanZls[i].ZlName;
                    dr["ErrorType"] = ckQingDanZls[i].ErrorType;
                    dr["ErrorDescription"] = ckQingDanZls[i].ErrorDescription;
                    dr["ErrorContent"] = ckQingDanZls[i].ErrorContent;
                    dr["RightContent"] = ckQingDanZls[i].RightContent;
                    dt.Rows.Add(dr);
                }

                dt.Db().BulkInsert("QingBiao_Date_ZlCheck", dt, dt.Rows.Count).Dispose();
            }
        }


        //导出关键字
        public void ExportQingDanGjzCheck()
        {
            // Key "5-2" of list_AccordChecked feeds the QD_Gjz_QingDan table.
            List<QD_Gjz_QingDan> ckQD_Gjz_QingDans = GlobalQingBiao.list_AccordChecked==null?null:GlobalQingBiao.list_AccordChecked["5-2"];
            if (ckQD_Gjz_QingDans!=null && ckQD_Gjz_QingDans.Count > 0)
            {
                DataTable dt = SQLiteHelperSon.ExcuteDataSetBySQL("SELECT * FROM QD_Gjz_QingDan WHERE 1=2").Tables[0];

                for (int i = 0; i < ckQD_Gjz_QingDans.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    dr["QingBiao_ProID"] = GlobalQingBiao.QingBiao_ProID;
                    dr["DanWeiGCNo"] = ckQD_Gjz_QingDans[i].DanWeiGCNo;
                    dr["DanWeiGCName"] = ckQD_Gjz_QingDans[i].DanWeiGCName;
                    dr["Lb"] = ckQD_Gjz_QingDans[i].Lb;
                    dr["Xh"] = ckQD_Gjz_QingDans[i].Xh;
                    dr["Mc"] = ckQD_Gjz_QingDans[i].Mc;
                    dr["Error_text"] = ckQD_Gjz_QingDans[i].Error_text;
                    dt.Rows.Add(dr);
                }

                dt.Db().BulkInsert("QD_Gjz_QingDan", dt, dt.Rows.Count).Dispose();
            }
        }

        //导出签章
        public void ExportQingDanQzCheck()
        {
            // Key "5-3" of list_AccordChecked feeds the QD_Qz_QingDan table. Only the unit fields,
            // XH and ErrorText are filled.
            List<QD_Qz_QingDan> ckQD_Qz_QingDans = GlobalQingBiao.list_AccordChecked==null?null:GlobalQingBiao.list_AccordChecked["5-3"];

            if (ckQD_Qz_QingDans!=null && ckQD_Qz_QingDans.Count > 0)
            {
                DataTable dt = SQLiteHelperSon.ExcuteDataSetBySQL("SELECT * FROM QD_Qz_QingDan WHERE 1=2").Tables[0];

                for (int i = 0; i < ckQD_Qz_QingDans.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    dr["QingBiao_ProID"] = GlobalQingBiao.QingBiao_ProID;
                    dr["DanWeiGCNo"] = ckQD_Qz_QingDans[i].DanWeiGCNo;
                    dr["DanWeiGCName"] = ckQD_Qz_QingDans[i].DanWeiGCName;
                    dr["XH"] = ckQD_Qz_QingDans[i].XH;
                    dr["ErrorText"] = ckQD_Qz_QingDans[i].ErrorText;
                    dt.Rows.Add(dr);
                }
                dt.Db().BulkInsert("QD_Qz_QingDan", dt, dt.Rows.Count).Dispose();
            }
        }

        //导出超级链接
        public void ExportQingDanCjljCheck()
        {
            // This list comes from list_CjlinkEvaluations under key "4", which is separate from
            // the "4-x" keys of list_MeasureAccords.
            List<QD_Cjlj_QingDan> ckQD_Cjlj_QingDans = GlobalQingBiao.list_CjlinkEvaluations==null?null:GlobalQingBiao.list_CjlinkEvaluations["4"];

            if (ckQD_Cjlj_QingDans!=null && ckQD_Cjlj_QingDans.Count > 0)
            {
                // Both this method and ExportQingDanManCjljCheck write to QD_Cjlj_QingDan, so
                // running both adds both sets of rows to the one table.
                DataTable dt = SQLiteHelperSon.ExcuteDataSetBySQL("SELECT * FROM QD_Cjlj_QingDan WHERE 1=2").Tables[0];

                for (int i = 0; i < ckQD_Cjlj_QingDans.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    dr["QingBiao_ProID"] = GlobalQingBiao.QingBiao_ProID;
                    dr["DanWeiGCNo"] = ckQD_Cjlj_QingDans[i].DanWeiGCNo;
                    dr["DanWeiGCName"] = ckQD_Cjlj_QingDans[i].DanWeiGCName;
                    dr["Lb"] = ckQD_Cjlj_QingDans[i].Lb;
                    dr["Bh"] = ckQD_Cjlj_QingDans[i].Bh;
                    dr["Mc"] = ckQD_Cjlj_QingDans[i].Mc;
                    dr["Detal"] = ckQD_Cjlj_QingDans[i].Detal;
                    dr["Status"] = ckQD_Cjlj_QingDans[i].Status;
                    dt.Rows.Add(dr);
                }

                dt.Db().BulkInsert("QD_Cjlj_QingDan", dt, dt.Rows.Count).Dispose();
            }
        }

        //导出超级链接
        public void ExportQingDanManCjljCheck()
        {
            // Key "8" of list_CjlinkEvaluations holds items of the same type, with the same
            // columns, as key "4" in the method above.
            List<QD_Cjlj_QingDan> qD_Cjlj_QingDans= GlobalQingBiao.list_CjlinkEvaluations==null?null:GlobalQingBiao.list_CjlinkEvaluations["8"];
            if (qD_Cjlj_QingDans!=null && qD_Cjlj_QingDans.Count > 0)
            {
                // The schema query and the column mapping match ExportQingDanCjljCheck row for
                // row.
                DataTable dt = SQLiteHelperSon.ExcuteDataSetBySQL("SELECT * FROM QD_Cjlj_QingDan WHERE 1=2").Tables[0];

                for (int i = 0; i < qD_Cjlj_QingDans.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    dr["QingBiao_ProID"] = GlobalQingBiao.QingBiao_ProID;
                    dr["DanWeiGCNo"] = qD_Cjlj_QingDans[i].DanWeiGCNo;
                    dr["DanWeiGCName"] = qD_Cjlj_QingDans[i].DanWeiGCName;
                    dr["Lb"] = qD_Cjlj_QingDans[i].Lb;
                    dr["Bh"] = qD_Cjlj_QingDans[i].Bh;
                    dr["Mc"] = qD_Cjlj_QingDans[i].Mc;
                    dr["Detal"] = qD_Cjlj_QingDans[i].Detal;
                    dr["Status"] = qD_Cjlj_QingDans[i].Status;
                    dt.Rows.Add(dr);
                }

                dt.Db().BulkInsert("QD_Cjlj_QingDan", dt, dt.Rows.Count).Dispose();
            }
        }

        //导出超级链接
        public void ExportQD_Cjlj_FileVersion()
        {
            // Key "9" of the same collection holds file version records, not link checks, and they
            // go to QD_Cjlj_FileVersion.
            List<QD_Link_FileVersion> ckQD_Link_FileVersions = GlobalQingBiao.list_CjlinkEvaluations==null?null:GlobalQingBiao.list_CjlinkEvaluations["9"];

            if (ckQD_Link_FileVersions!=null && ckQD_Link_FileVersions.Count > 0)
            {
                DataTable dt = SQLiteHelperSon.ExcuteDataSetBySQL("SELECT * FROM QD_Cjlj_FileVersion WHERE 1=2").Tables[0];

                for (int i = 0; i < ckQD_Link_FileVersions.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    dr["QingBiao_ProID"] = GlobalQingBiao.QingBiao_ProID;
                    dr["DanWeiGCNo"] = ckQD_Link_FileVersions[i].DanWeiGCNo;
                    dr["DanWeiGCName"] = ckQD_Link_FileVersions[i].DanWeiGCName;
                    dr["ZlXh"] = ckQD_Link_FileVersions[i].ZlXh;
                    // The model property FjId is written to the column FjID.
                    dr["FjID"] = ckQD_Link_FileVersions[i].FjId;
                    dr["FjName"] = ckQD_Link_FileVersions[i].FjName;
                    dr["FjBatch"] = ckQD_Link_FileVersions[i].FjBatch;
                    dr["St_FilePath"] = ckQD_Link_FileVersions[i].St_FilePath;
                    dr["Enc_FilePath"] = ckQD_Link_FileVersions[i].Enc_FilePath;
                    dt.Rows.Add(dr);
                }
                dt.Db().BulkInsert("QD_Cjlj_FileVersion", dt, dt.Rows.Count).Dispose();
            }
        }

        //导出必填项
        public void ExportQingDanHtjeCheck()
        {
            // Key "5-4" of list_AccordChecked feeds QD_Htje_QingDan. Each row carries only the
            // unit fields and Error_text.
            List<QD_Htje_QingDan> ckQD_Htje_QingDans = GlobalQingBiao.list_AccordChecked==null?null:GlobalQingBiao.list_AccordChecked["5-4"];
            if (ckQD_Htje_QingDans!=null && ckQD_Htje_QingDans.Count > 0)
            {
                DataTable dt = SQLiteHelperSon.ExcuteDataSetBySQL("SELECT * FROM QD_Htje_QingDan WHERE 1=2").Tables[0];

                for (int i = 0; i < ckQD_Htje_QingDans.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    dr["QingBiao_ProID"] = GlobalQingBiao.QingBiao_ProID;
                    dr["DanWeiGCNo"] = ckQD_Htje_QingDans[i].DanWeiGCNo;
                    dr["DanWeiGCName"] = ckQD_Htje_QingDans[i].DanWeiGCName;
                    dr["Error_text"] = ckQD_Htje_QingDans[i].Error_text;
                    dt.Rows.Add(dr);
                }
                dt.Db().BulkInsert("QD_Htje_QingDan", dt, dt.Rows.Count).Dispose();
            }
        }

        //导出模板合规
        public void ExportQingDanMbhgCheck()
        {
            List<QD_Mbhg_QingDan> ckQD_Mbhg_QingDans =  GlobalQingBiao.list_AccordChecked==null?null:GlobalQingBiao.list_AccordChecked["5-5"];
        }

        //导出电子标书检查结果
        public void ExportDzbs()
        {
            // This list is read directly from GlobalQingBiao.list_dzbss, without a key lookup.
            // Null or empty means nothing is inserted.
            List<QD_Errors_Finally> qD_Errors_Finallys = GlobalQingBiao.list_dzbss;

            if (qD_Errors_Finallys!=null && qD_Errors_Finallys.Count > 0)
            {
                DataTable dt = SQLiteHelperSon.ExcuteDataSetBySQL("SELECT * FROM QD_Errors_Finally WHERE 1=2").Tables[0];

                for (int i = 0; i < qD_Errors_Finallys.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    dr["QingBiao_ProID"] = GlobalQingBiao.QingBiao_ProID;
                    dr["LbName"] = qD_Errors_Finallys[i].LbName;
                    dr["QdItemName"] = qD_Errors_Finallys[i].QdItemName;
                    // Counts is stored as its string form.
                    dr["Counts"] = Convert.ToString(qD_Errors_Finallys[i].Counts);
                    dr["Error_FileNames"] = qD_Errors_Finallys[i].Error_FileNames;
                    dr["Text"] = qD_Errors_Finallys[i].Text;
                    dt.Rows.Add(dr);
                }
                // All summary rows for the current project go to QD_Errors_Finally in one bulk
                // insert.
                dt.Db().BulkInsert("QD_Errors_Finally", dt, dt.Rows.Count).Dispose();
            }
        }
        //---------------2014-8-8 清标数据导入到数据库作为清标结果----结束
    }
}
