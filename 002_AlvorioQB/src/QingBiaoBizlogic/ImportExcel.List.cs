/*
 * Exports check results to an Excel workbook. ImportAll gives the shared summary table dtExcel
 * MarkTitle and MarkValue columns and picks the periodic check items. Depending on CommondHelper
 * feature switches, it then adds tables and sheet contents to the shared DataSet ds, and
 * ExcelHelper writes ds to the chosen path. Sheet_qbjghz and GetQBJGExcel both iterate
 * importDQCheckInfoMx, so ImportAll must fill it before calling them. Sheet_hz and Sheet_qbjghz
 * return the dtExcel field itself, while Sheet_qdfhxjc builds a separate table of review-edit
 * traces from AuditModel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.QingBiaoBizlogic.CommonHelp;
using Alvorio.QB.QingBiaoBizlogic.CommonHelp.Helper;
using Alvorio.CommonUI.Forms;

namespace Alvorio.QB.QingBiaoBizlogic
{
    /// <summary>
    /// 导入excel对象
    /// </summary>
    public partial class ImportExcel
    {
        #region 私有属性
        /// <summary>
        /// Holds the periodic check items filtered in ImportAll; Sheet_qbjghz turns each item into
        /// one summary row, and GetQBJGExcel tags each item with a CheckType.
        /// </summary>
        private List<QingBiao_Set_DQCheckInfoMx> importDQCheckInfoMx { get; set; }//定期数据检查
        DataSet ds = null;

        DataTable dtExcel;
        /// <summary>
        /// Shared scratch row; Sheet_qbjghz uses it for the taxpayer number row.
        /// </summary>
        DataRow dr;
        #endregion

        #region 导入Excel 数据格式及内容检查
        /// <summary>
        /// 导入excel
        /// </summary>
        /// <param name="FilePath">文件名</param>
        public void ImportAll(string FilePath, int type = 0)
        {
            try
            {
                // The two columns are added on every call, so dtExcel must not already have
                // MarkTitle or MarkValue; DataTable.Columns.Add throws DuplicateNameException on a
                // repeated name, and the catch below reports that as a failed export.
                dtExcel.TableName = CommonData.Sheet_033;
                dtExcel.Columns.Add("MarkTitle", typeof(string));
                dtExcel.Columns.Add("MarkValue", typeof(string));

                if (CommondHelper.XXCJ_Dqjc())
                {
                    // This must run before Sheet_qbjghz and GetQBJGExcel; it keeps only items that
                    // pass DataSourceAdjust() and whose Caption extension equals GradeCheck.
                    importDQCheckInfoMx = this.CommonsetModel.showDQCheckInfo.Where(f => f.DataSourceAdjust() && f.Extend("Caption") == CommonData.GradeCheck).ToList();
                    // Sheet_qbjghz appends its rows to dtExcel itself, so the table added to ds
                    // here is the shared summary table.
                    ds.Tables.Add(Sheet_qbjghz());
                    GetQBJGExcel();
                    GetTBTZExcel();
                    if (CommondHelper.XXCJ_Bfhbj())
                    {
                        ds.Tables.Add(GetBFHBJExcel());
                    }
                    if (CommondHelper.XXCJ_ZdgsMany())
                    {
                        GetKzjbjExcel();
                    }
                    GetYJTXExcel();
                }

                if (CommondHelper.XXCJ_Abyh())
                {
                    GetABYHExcel();
                }

                // The lock check only applies when the file already exists; a locked file stops
                // the write, so nothing is exported.
                if (File.Exists(FilePath) && IsFileLocked(FilePath))
                {
                    new Alvorio.CommonUI.Forms.MessageForm("文件已被占用，请先关闭该文件！", 2).ShowDialog();
                }
                else
                {
                    ExcelHelper.DataSetToExcel(ds, FilePath);
                    // A type of 0 is the interactive mode; any other value writes the file without
                    // the success message and without opening the folder.
                    if (type == 0)
                    {
                        new Alvorio.CommonUI.Forms.MessageForm("导出成功！", 1).ShowDialog();
                        System.Diagnostics.Process.Start(Path.GetDirectoryName(FilePath));
                    }
                }
            }
            catch (Exception ex)
            {
                // The message and stack trace are logged, and the user then sees a generic failure
                // dialog.
                WriteErroLog(string.Format("{0}{1}{2}", ex.Message, System.Environment.NewLine, ex.StackTrace));
                new Alvorio.CommonUI.Forms.MessageForm("导入Excel失败！", 2).ShowDialog();
            }
        }
        #endregion

        #region Sheet_hz2015 data 2015.hz汇总表
        /// <summary>
        /// 2015.hz汇总表
        /// </summary>
        public DataTable Sheet_hz()
        {
            return dtExcel;
        }
        #endregion

        #region Sheet_qbjghz 汇总表数据
        /// <summary>
        /// 汇总表数据
        /// </summary>
        public DataTable Sheet_qbjghz()
        {
            if (CommondHelper.XXCJ_Dqjc())
            {
                importDQCheckInfoMx.ForEach(f =>
                {
                    DataRow drMx = dtExcel.NewRow();
                    // In the Guangdong variant the review state gets its own value column;
                    // otherwise it is folded into the title.
                    if (CommondHelper.IsGuangDongQinR())
                    {
                        drMx["MarkTitle"] = f.Explanation;
                        drMx["MarkValue"] = Convert.ToBoolean(f.IsChecked) ? "是" : "否";
                    }
                    else
                    {
                        // For Explanation "A" with IsChecked true this gives the title
                        // "A是否经过复核：是", and the reviewer summary goes in the value column.
                        drMx["MarkTitle"] = string.Format("{0}是否经过复核：{1}", f.Explanation, Convert.ToBoolean(f.IsChecked) ? "是" : "否");
                        drMx["MarkValue"] = f.CheckUserSummary;
                    }
                    dtExcel.Rows.Add(drMx);
                });
            }

            if (CommondHelper.XXCJ_Abyh())
            {
                // Reuses the shared dr field; the row carries the taxpayer identification number
                // from AuditModel.ImportUnit.
                dr = dtExcel.NewRow();
                dr["MarkTitle"] = "纳税人识别号";
                dr["MarkValue"] = this.AuditModel.ImportUnit;
                dtExcel.Rows.Add(dr);
            }

            // Returns the shared dtExcel rather than a copy, so later changes to it appear
            // wherever the table is used.
            return dtExcel;
        }
        #endregion

        #region GetQBJGExcel 2015.qbjg数据检查结果
        /// <summary>
        /// 2015.qbjg数据检查结果
        /// </summary>
        public void GetQBJGExcel()
        {
            try
            {
                if (CommondHelper.XXCJ_Dqjc())
                {
                    importDQCheckInfoMx.ForEach(f =>
                    {
                        // This runs after Sheet_qbjghz has built its rows, and those rows read
                        // only Explanation, IsChecked and CheckUserSummary, so this tag does not
                        // appear in dtExcel.
                        f["CheckType"] = Convert.ToBoolean(f.IsPlatform) ? "firm" : "client";
                    });
                }
            }
            catch (Exception ex)
            {
                // Errors are logged but not rethrown, so ImportAll goes on to the next sheets.
                WriteErroLog(string.Format("{0}{1}{2}", ex.Message, System.Environment.NewLine, ex.StackTrace));
            }
        }
        #endregion

        #region Sheet_qdfhxjc 2015.qdfhxjc清单复核修改痕迹记录检查
        /// <summary>
        /// 2015.qdfhxjc清单复核修改痕迹记录检查
        /// </summary>
        /// <returns></returns>
        public DataTable Sheet_qdfhxjc()
        {
            DataTable dd = new DataTable();
            dd.TableName = CommonData.Sheet_037;
            dd.Columns.Add("报表名称");
            dd.Columns.Add("填报对象");
            dd.Columns.Add("单元格位置");
            dd.Columns.Add("初始值");
            dd.Columns.Add("复核修改值");
            dd.Columns.Add("系统修改值");
            dd.Columns.Add("填报人");

            if (CommondHelper.XXCJ_Qdfhxjc())
            {
                // The 操作类别 list only sets the row count; every other keyed list must have at least
                // that many entries, or the index read fails.
                for (int i = 0; i < this.AuditModel.DicQDDataErrors["操作类别"].Count; i++)
                {
                    DataRow dr2 = dd.NewRow();
                    dr2["报表名称"] = GetDicReadable(this.AuditModel.DicQDDataErrors["报表名称"][i]);
                    dr2["填报对象"] = GetDicReadable(this.AuditModel.DicQDDataErrors["填报对象"][i]);
                    dr2["单元格位置"] = GetDicReadable(this.AuditModel.DicQDDataErrors["单元格位置"][i]);
                    dr2["初始值"] = GetDicReadable(this.AuditModel.DicQDDataErrors["初始值"][i]);
                    dr2["复核修改值"] = GetDicReadable(this.AuditModel.DicQDDataErrors["复核修改值"][i]);
                    dr2["系统修改值"] = GetDicReadable(this.AuditModel.DicQDDataErrors["系统修改值"][i]);
                    dr2["填报人"] = GetDicReadable(this.AuditModel.DicQDDataErrors["填报人"][i]);
                    dd.Rows.Add(dr2);
                }
            }
            else
            {
                // Each entry is read by column name; the local dr here hides the shared field, so
                // this loop leaves the field untouched.
                for (int i = 0; i < this.AuditModel.listQingDanAccordCheck.Count; i++)
                {
                    DataRow dr = dd.NewRow();
                    dr["报表名称"] = GetDicReadable(this.AuditModel.listQingDanAccordCheck[i]["报表名称"]);
                    dr["填报对象"] = GetDicReadable(this.AuditModel.listQingDanAccordCheck[i]["填报对象"]);
                    dr["单元格位置"] = GetDicReadable(this.AuditModel.listQingDanAccordCheck[i]["单元格位置"]);
                    dr["初始值"] = GetDicReadable(this.AuditModel.listQingDanAccordCheck[i]["初始值"]);
                    dr["复核修改值"] = GetDicReadable(this.AuditModel.listQingDanAccordCheck[i]["复核修改值"]);
                    dr["系统修改值"] = GetDicReadable(this.AuditModel.listQingDanAccordCheck[i]["系统修改值"]);
                    dr["填报人"] = GetDicReadable(this.AuditModel.listQingDanAccordCheck[i]["填报人"]);
                    dd.Rows.Add(dr);
                }
            }

            // With no source entries, the table comes back with its seven columns and no rows.
            return dd;
        }
        #endregion

    }
}
