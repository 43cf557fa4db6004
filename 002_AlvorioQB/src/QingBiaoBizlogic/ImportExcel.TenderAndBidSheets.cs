/*
 * Builds named DataTables from the lists held by the QingBiao_Date.Instance singleton, one table
 * per report. Two private builders, for the schedule and parameter tables, only return their
 * table. The public Get methods add their tables to the shared ds collection and catch their own
 * exceptions, logging each one. GetABYHExcel checks ds before adding the summary table, so what it
 * adds depends on which tables earlier calls put there.
 */
using Alvorio.CommonUI.Forms;
using Alvorio.QB.QingBiaoModel;
using Alvorio.XSDHelper;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Alvorio.QB.QingBiaoBizlogic
{
    public partial class ImportExcel
    {
        #region 招标

        /// <summary>
        /// 日程进行表
        /// </summary>
        /// <returns></returns>
        private DataTable GenExcelTable_Rcj()
        {
            // dr1 serves the fallback list and dr2 the extended one; listBdJGIndex is used only by
            // the fallback loop.
            DataTable dt = null;
            int listBdJGIndex = 0;
            DataRow dr1 = null;
            DataRow dr2 = null;

            dt = new DataTable();

            #region 日程进行表

            // All eight columns are untyped, and every value below goes in through ToString, so
            // numbers, flags and times are stored as text.
            dt.Columns.Add("事件类型");
            dt.Columns.Add("流程环节");
            dt.Columns.Add("截止时间");
            dt.Columns.Add("是否记入扣分");
            dt.Columns.Add("扣分值");
            dt.Columns.Add("是否分段上传");
            dt.Columns.Add("分段时间");
            dt.Columns.Add("偏差是否扣分");

            #endregion

            #region 日程进行表扩展属性

            // The extended list listKzjBj_RcjDjSx wins whenever it is non-null, even if it is
            // empty. Only a null reference falls back to listKzjBj_RcjDj, which must then be
            // non-null. For example, an empty extended list yields a table with columns but no
            // rows, not the fallback rows.
            if (QingBiao_Date.Instance.listKzjBj_RcjDjSx != null)
            {
                for (int listBdJGIndex1 = 0; listBdJGIndex1 < QingBiao_Date.Instance.listKzjBj_RcjDjSx.Count; listBdJGIndex1++)
                {
                    dr2 = dt.NewRow();
                    dr2["事件类型"] = QingBiao_Date.Instance.listKzjBj_RcjDjSx[listBdJGIndex1].EventType.ToString();
                    dr2["流程环节"] = QingBiao_Date.Instance.listKzjBj_RcjDjSx[listBdJGIndex1].FlowStep.ToString();
                    dr2["截止时间"] = QingBiao_Date.Instance.listKzjBj_RcjDjSx[listBdJGIndex1].EndTime.ToString();
                    dr2["是否记入扣分"] = QingBiao_Date.Instance.listKzjBj_RcjDjSx[listBdJGIndex1].IsDeduct.ToString();
                    dr2["扣分值"] = QingBiao_Date.Instance.listKzjBj_RcjDjSx[listBdJGIndex1].DeductScore.ToString();
                    dr2["是否分段上传"] = QingBiao_Date.Instance.listKzjBj_RcjDjSx[listBdJGIndex1].IsSegmentUpload.ToString();
                    dr2["分段时间"] = QingBiao_Date.Instance.listKzjBj_RcjDjSx[listBdJGIndex1].SegmentTime.ToString();
                    dr2["偏差是否扣分"] = QingBiao_Date.Instance.listKzjBj_RcjDjSx[listBdJGIndex1].IsDeviationDeduct.ToString();
                    dt.Rows.Add(dr2);
                }
            }
            else
            {
                for (listBdJGIndex = 0; listBdJGIndex < QingBiao_Date.Instance.listKzjBj_RcjDj.Count; listBdJGIndex++)
                {
                    dr1 = dt.NewRow();
                    dr1["事件类型"] = QingBiao_Date.Instance.listKzjBj_RcjDj[listBdJGIndex].EventType.ToString();
                    dr1["流程环节"] = QingBiao_Date.Instance.listKzjBj_RcjDj[listBdJGIndex].FlowStep.ToString();
                    dr1["截止时间"] = QingBiao_Date.Instance.listKzjBj_RcjDj[listBdJGIndex].EndTime.ToString();
                    dr1["是否记入扣分"] = QingBiao_Date.Instance.listKzjBj_RcjDj[listBdJGIndex].IsDeduct.ToString();
                    dr1["扣分值"] = QingBiao_Date.Instance.listKzjBj_RcjDj[listBdJGIndex].DeductScore.ToString();
                    dr1["是否分段上传"] = QingBiao_Date.Instance.listKzjBj_RcjDj[listBdJGIndex].IsSegmentUpload.ToString();
                    dr1["分段时间"] = QingBiao_Date.Instance.listKzjBj_RcjDj[listBdJGIndex].SegmentTime.ToString();
                    dr1["偏差是否扣分"] = QingBiao_Date.Instance.listKzjBj_RcjDj[listBdJGIndex].IsDeviationDeduct.ToString();
                    dt.Rows.Add(dr1);
                }
            }

            #endregion

            dt.TableName = "日程进行表";
            return dt;
        }

        /// <summary>
        /// 参数设置表
        /// </summary>
        /// <returns></returns>
        private DataTable GenExcelTable_CsfHj()
        {
            // Builds a fixed three-row table numbered 1 to 3 from listKzjBj_CsfHj. Rows 1 and 2
            // read elements 0 and 1 directly, so the list must hold at least two entries.
            DataTable dt = new DataTable();
            dt.Columns.Add("编号");
            dt.Columns.Add("值");
            DataRow dr = dt.NewRow();
            dr["编号"] = "1";
            dr["值"] = QingBiao_Date.Instance.listKzjBj_CsfHj[0];
            dt.Rows.Add(dr);
            DataRow dr100 = dt.NewRow();
            dr100["编号"] = "2";
            dr100["值"] = QingBiao_Date.Instance.listKzjBj_CsfHj[1];
            dt.Rows.Add(dr100);
            DataRow dr200 = dt.NewRow();
            dr200["编号"] = "3";
            // The third entry is optional. With exactly two entries, row 3 is still added but its
            // value cell stays DBNull, so the table always has three rows.
            if (QingBiao_Date.Instance.listKzjBj_CsfHj.Count() > 2)
                dr200["值"] = QingBiao_Date.Instance.listKzjBj_CsfHj[2];
            dt.Rows.Add(dr200);
            dt.TableName = "参数设置表";

            return dt;
        }

        #endregion

        #region 投标文件

        #region 企业诚信

        /// <summary>
        /// 企业诚信不良行为库
        /// </summary>
        public void GetQYXYExcel()
        {
            // Any exception while building or adding the table is logged with its stack trace and
            // then shown to the user in a modal warning dialog. The method returns without
            // rethrowing.
            try
            {
                DataTable QYXYExcelTable = GenQYXYExcelTable();
                // The table is added even when listBadBehavior is empty, which gives a table with
                // columns but no rows.
                ds.Tables.Add(QYXYExcelTable);
            }
            catch (Exception ex)
            {
                Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("GetQYXYExcel-eject:" + "导出文件执行异常：" + ex.Message + Environment.NewLine + ex.StackTrace);
                new Alvorio.CommonUI.Forms.MessageForm("文件正在使用中,请关闭后重试!", Alvorio.CommonUI.Forms.MessageForm.eMessageType.Warning).ShowDialog();
            }
        }

        /// <summary>
        /// 企业诚信不良行为库
        /// </summary>
        /// <returns></returns>
        private DataTable GenQYXYExcelTable()
        {
            DataTable dt = null;
            DataRow dr1 = null;

            dt = new DataTable();
            // 序号 is the only typed column here (int), so each Index passes through
            // Convert.ToInt32. A value that cannot convert throws, and GetQYXYExcel's handler
            // catches it.
            dt.Columns.Add("序号", typeof(int));
            dt.Columns.Add("企业名称");
            dt.Columns.Add("不良行为");
            dt.Columns.Add("处理结果");
            for (int k = 0; k < QingBiao_Date.Instance.listBadBehavior.Count; k++)
            {
                dr1 = dt.NewRow();
                dr1["序号"] = Convert.ToInt32(QingBiao_Date.Instance.listBadBehavior[k].Index);
                dr1["企业名称"] = QingBiao_Date.Instance.listBadBehavior[k].CompanyName;
                dr1["不良行为"] = QingBiao_Date.Instance.listBadBehavior[k].Behavior;
                dr1["处理结果"] = QingBiao_Date.Instance.listBadBehavior[k].Result;
                dt.Rows.Add(dr1);
            }
            dt.TableName = "企业诚信不良行为库";
            return dt;
        }

        #endregion

        #region 预警提醒

        /// <summary>
        /// 预警提醒
        /// </summary>
        public void GetYJTXExcel()
        {
            try
            {
                // Unlike the integrity table, this one is skipped entirely when listOriginalWarn
                // is empty, so ds gains no empty table.
                if (QingBiao_Date.Instance.listOriginalWarn.Count > 0)
                {
                    DataTable YJTXExcelTable = GenYJTXExcelTable();
                    ds.Tables.Add(YJTXExcelTable);
                }
            }
            catch (Exception ex)
            {
                Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("GetYJTXExcel-eject:" + "导出文件执行异常：" + ex.Message + Environment.NewLine + ex.StackTrace);
                new Alvorio.CommonUI.Forms.MessageForm("文件正在使用中,请关闭后重试!", Alvorio.CommonUI.Forms.MessageForm.eMessageType.Warning).ShowDialog();
            }
        }

        /// <summary>
        /// 预警提醒
        /// </summary>
        /// <returns></returns>
        private DataTable GenYJTXExcelTable()
        {
            DataTable dt = null;
            DataRow dr1 = null;

            dt = new DataTable();
            // 序号 is untyped here, so the Convert.ToInt32 result below is stored back as text. If
            // Index holds text such as "07", it ends up as "7".
            dt.Columns.Add("序号");
            dt.Columns.Add("专家类型");
            dt.Columns.Add("预警内容");
            for (int k = 0; k < QingBiao_Date.Instance.listOriginalWarn.Count; k++)
            {
                dr1 = dt.NewRow();
                dr1["序号"] = Convert.ToInt32(QingBiao_Date.Instance.listOriginalWarn[k].Index);
                dr1["专家类型"] = QingBiao_Date.Instance.listOriginalWarn[k].ExpertType.ToString();
                dr1["预警内容"] = QingBiao_Date.Instance.listOriginalWarn[k].WarnContent.ToString();
                dt.Rows.Add(dr1);
            }
            dt.TableName = "预警提醒";
            return dt;
        }

        #endregion

        #region 暗标格式审查

        /// <summary>
        /// 导出暗标格式审查
        /// </summary>
        public void GetABYHExcel()
        {
            try
            {
                // The summary sheet is added only when the AnBiaoHZMC path names an existing file,
                // and only once: with the regional checks ImportAll has already added it.
                if (!string.IsNullOrEmpty(AnBiaoHZMC) && File.Exists(AnBiaoHZMC) && !ds.Tables.Contains(dtExcel.TableName))
                {
                    ds.Tables.Add(Sheet_qbjghz());
                }

                // GetOldAnbiaosheetName returns comma-separated names. Split gives at least one
                // element even for an empty string, so the length check passes for any non-null
                // result.
                string[] strArray = QingBiao_Date.Instance.GetOldAnbiaosheetName().Split(',');
                if (strArray.Length > 0)
                {
                    // The sheet-name table is added first, then one detail table for each
                    // listAnBiaoErrDetail entry, in list order.
                    ds.Tables.Add(GetAnBiaoTable(strArray));
                    if (QingBiao_Date.Instance.listAnBiaoErrDetail.Count > 0)
                    {
                        foreach (QingBiao_Data_AnBiaoErrDetail model in QingBiao_Date.Instance.listAnBiaoErrDetail)
                        {
                            ds.Tables.Add(GetAnBiaoErrDatilaTable(model));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other two Get methods, failures here are only logged and no dialog is
                // shown. Tables added to ds before the failure stay there.
                Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("GetABYHExcel-eject:" + "导出文件执行异常：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        #endregion

        #endregion
    }
}
