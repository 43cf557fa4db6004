/*
 * Builds DataTables from check-list dictionaries and error-detail records, each public method
 * returning a new table with fixed column names and a table name. The constructor creates the
 * shared ds and dtExcel fields. DataExcel appends at most one row per call to that shared dtExcel,
 * through the shared dr field. GetAnBiaoTable and GetAnBiaoErrDatilaTable each build their own
 * local table and never touch these fields.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Newtonsoft.Json;
using System.Linq;
using Alvorio.QB.ZLGLEntity;

using Alvorio.QB.QingBiaoHelper;

using Alvorio.QB.QingBiaoModel;

namespace Alvorio.QB.QingBiaoBizlogic
{
    public partial class ImportExcel
    {
        /// <summary>
        /// Both fields start empty. DataExcel writes "Name" and "Value" into dtExcel, so those
        /// columns must exist before it is called, or the indexer throws.
        /// </summary>
        public ImportExcel()
        {
            this.ds = new DataSet();
            this.dtExcel = new DataTable();
        }
        /// <summary>
        /// Maps a frame name of "Item1" through "Item7" to "Label1" through "Label7" and appends
        /// one row holding that label and the trimmed frame name. For example, "Item3" yields Name
        /// "Label3" and Value "Item3". Any other frame name adds no row.
        /// </summary>
        private void DataExcel(QingBiao_Set_DQCheckInfoMx checkinfo)
        {
            // Only the "Item1" case fills this row; every other case replaces dr with a fresh row
            // before filling it.
            this.dr = this.dtExcel.NewRow();
            // The cast throws if GetFrameName returns a non-string object; a null string matches
            // no case, so no row is added.
            string _frameName = (string)QingBiao_Set_DQCheckInfoMx.GetFrameName(checkinfo);

            switch (_frameName)
            {
                case "Item1":
                    this.dr["Name"] = "Label1";
                    this.dr["Value"] = QingBiao_Set_DQCheckInfoMx.GetFrameName(checkinfo).ToString().Trim();
                    this.dtExcel.Rows.Add(this.dr);
                    break;
                case "Item2":
                    this.dr = this.dtExcel.NewRow();
                    this.dr["Name"] = "Label2";
                    this.dr["Value"] = QingBiao_Set_DQCheckInfoMx.GetFrameName(checkinfo).ToString().Trim();
                    this.dtExcel.Rows.Add(this.dr);
                    break;
                case "Item3":
                    this.dr = this.dtExcel.NewRow();
                    this.dr["Name"] = "Label3";
                    this.dr["Value"] = QingBiao_Set_DQCheckInfoMx.GetFrameName(checkinfo).ToString().Trim();
                    this.dtExcel.Rows.Add(this.dr);
                    break;
                case "Item4":
                    this.dr = this.dtExcel.NewRow();
                    this.dr["Name"] = "Label4";
                    this.dr["Value"] = QingBiao_Set_DQCheckInfoMx.GetFrameName(checkinfo).ToString().Trim();
                    this.dtExcel.Rows.Add(this.dr);
                    break;
                case "Item5":
                    this.dr = this.dtExcel.NewRow();
                    this.dr["Name"] = "Label5";
                    this.dr["Value"] = QingBiao_Set_DQCheckInfoMx.GetFrameName(checkinfo).ToString().Trim();
                    this.dtExcel.Rows.Add(this.dr);
                    break;
                case "Item6":
                    this.dr = this.dtExcel.NewRow();
                    this.dr["Name"] = "Label6";
                    this.dr["Value"] = QingBiao_Set_DQCheckInfoMx.GetFrameName(checkinfo).ToString().Trim();
                    this.dtExcel.Rows.Add(this.dr);
                    break;
                case "Item7":
                    this.dr = this.dtExcel.NewRow();
                    this.dr["Name"] = "Label7";
                    this.dr["Value"] = QingBiao_Set_DQCheckInfoMx.GetFrameName(checkinfo).ToString().Trim();
                    this.dtExcel.Rows.Add(this.dr);
                    break;
            }
        }

        /// <summary>
        /// Returns a table with "暗标名称" and "文件格式" columns named "Information". It holds one row per
        /// dicPath entry, or no rows when GetCheckListResult returns an empty dictionary for the
        /// given paths.
        /// </summary>
        public DataTable GetAnBiaoTable(string[] anBiaoFath)
        {
            DataTable dtExcel = new DataTable();
            dtExcel.Columns.Add("暗标名称", typeof(string));
            dtExcel.Columns.Add("文件格式", typeof(string));
            Dictionary<string, string> paths = new Dictionary<string, string>();
            paths = AnBiaoHelper.GetCheckListRequirement();
            Dictionary<string, string> dicPath = new Dictionary<string, string>();
            dicPath = AnBiaoHelper.GetCheckList();
            Dictionary<string, string> results = new Dictionary<string, string>();
            results = AnBiaoHelper.GetCheckListResult(anBiaoFath);
            // An empty result dictionary skips every row, but the table still gets its columns and
            // name.
            if ((results).Count > 0)
            {
                foreach (KeyValuePair<string, string> keyvalue in dicPath)
                {
                    DataRow dr = dtExcel.NewRow();
                    // The dicPath value is both the template and the key into paths. For example,
                    // the value "Part {0}" with paths["Part {0}"] = "3" gives "Part 3". A value
                    // missing from paths throws KeyNotFoundException.
                    dr["暗标名称"] = ((keyvalue).Value).Replace("{0}", paths[(keyvalue).Value]);
                    // results is indexed by the dicPath key, so every key in dicPath must also be
                    // in results. "docx" maps to "Word", and anything else, including an empty
                    // string, maps to "Excel".
                    dr["文件格式"] = !string.IsNullOrEmpty(results[keyvalue.Key]) && results[keyvalue.Key] == "docx" ? ("Word") : ("Excel");
                    dtExcel.Rows.Add(dr);
                }
            }
            dtExcel.TableName = "Information";
            return dtExcel;
        }
        public DataTable GetAnBiaoErrDatilaTable(QingBiao_Data_AnBiaoErrDetail anBiaoErrDetail)
        {
            DataTable dtExcel = new DataTable();
            dtExcel.Columns.Add("暗标名称", typeof(string));
            dtExcel.Columns.Add("分包号", typeof(string));
            dtExcel.Columns.Add("暗标路径", typeof(string));
            dtExcel.Columns.Add("检查项描述", typeof(string));
            dtExcel.Columns.Add("要求", typeof(string));
            // The "结果" column exists only when the global area code equals this literal. The same
            // test inside the loop keeps row writes in step with the columns, since setting a
            // missing column throws.
            if (string.Equals(GlobalQingBiao.gPro.AreaCode, "AREA_CODE"))
            {
                dtExcel.Columns.Add("结果", typeof(string));
            }
            dtExcel.Columns.Add("证据", typeof(string));
            dtExcel.Columns.Add("文件格式", typeof(string));
            // The table name's suffix comes from the first item's ZBMX; an empty list leaves the
            // suffix empty.
            string DocName = anBiaoErrDetail.listAnBiaoErrDetail.Count > 0 ? anBiaoErrDetail.listAnBiaoErrDetail.First().ZBMX : "";
            foreach (CheckPointError item in anBiaoErrDetail.listAnBiaoErrDetail)
            {
                DataRow dr = dtExcel.NewRow();
                dr["暗标名称"] = item.ZBMX;
                dr["分包号"] = item.FBH;
                dr["暗标路径"] = item.AnBiaoPath;
                dr["检查项描述"] = item.Description;
                dr["要求"] = item.Requirements;
                if (string.Equals(GlobalQingBiao.gPro.AreaCode, "AREA_CODE"))
                {
                    dr["结果"] = item.CheckResult;
                }
                dr["证据"] = item.Evidence;
                dr["文件格式"] = item.FileFormat;
                dtExcel.Rows.Add(dr);
            }
            // Strips "/", "\", ":" and "*" from the suffix, so a ZBMX of "A/B:1" gives the fixed
            // prefix followed by "AB1".
            dtExcel.TableName = "暗标文件错误" + DocName.Replace("/", "").Replace("\\", "").Replace(":", "").Replace("*", "");
            return dtExcel;
        }
    }
}
