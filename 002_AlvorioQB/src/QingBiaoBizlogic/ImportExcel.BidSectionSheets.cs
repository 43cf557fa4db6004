/*
 * Builds in-memory tables of strings from the bid data held in QbDate, ready to be written out as
 * spreadsheet sheets. Excel_Bsxx lays out a fixed block of bid-section values and then one row per
 * list entry. The values come from the first bid-feature entry and from TbTzQdxx. GetBFHBJExcel
 * lays out three rows from ZjhsResponse. Both methods only read QbDate, so it must be filled
 * before either is called. Cells are addressed by column index, so the row and column positions
 * are the layout that readers of the result depend on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Data;
using System.Data.OleDb;

using Alvorio.KF11b.Bizlogic;

using Alvorio.QB.QingBiaoModel;
using itemAmount = System.Collections.Generic.Dictionary<string, decimal>;
using System.Diagnostics;
namespace Alvorio.QB.QingBiaoBizlogic
{
    /// <summary>
    /// 读取Excel内存
    /// </summary>
    public partial class ImportExcel
    {
        /// <summary>
        /// Returns a seven-column table with twelve fixed rows followed by one row per entry of
        /// TbTzQdxx.listTbTz_QingDanMessage. For example, three entries give fifteen rows, with the
        /// entries at row indexes 12 to 14.
        /// </summary>
        private System.Data.DataTable Excel_Bsxx()
        {
            System.Data.DataTable excelTable = new System.Data.DataTable();

            // Only the first five columns are ever assigned; the last two stay DBNull in every
            // row.
            excelTable.Columns.Add("", typeof(string));
            excelTable.Columns.Add("工作量严重不均衡报价文件修改方式", typeof(string));
            excelTable.Columns.Add("", typeof(string));
            excelTable.Columns.Add("土石方工程量超过测算值报价文件修改方式", typeof(string));
            excelTable.Columns.Add("土质分界报价文件修改方式", typeof(string));
            excelTable.Columns.Add("土石方回填压实系数及计费系数", typeof(string));
            excelTable.Columns.Add("标段名称", typeof(string));

            DataRow dr = excelTable.NewRow();
            dr[0] = "";
            // Each bid-feature cell checks the list count first, so an empty listBidFeature gives
            // blank cells instead of an index error. Only element 0 is ever read, and a value that
            // converts to null or empty is stored blank.
            dr[1] = QbDate.listBidFeature.Count < 1 || string.IsNullOrEmpty(MathTool.ToStr(QbDate.listBidFeature[0].BidSectionCost)) ? "" : MathTool.ToStr(QbDate.listBidFeature[0].BidSectionCost);
            excelTable.Rows.Add(dr);

            dr = excelTable.NewRow();
            dr[0] = "";
            dr[1] = QbDate.listBidFeature.Count < 1 || string.IsNullOrEmpty(MathTool.ToStr(QbDate.listBidFeature[0].Deadline)) ? "" : MathTool.ToStr(QbDate.listBidFeature[0].Deadline);
            dr[2] = "";
            // Two-value rows put their values in columns 1 and 3, with columns 0 and 2 blank.
            dr[3] = QbDate.listBidFeature.Count < 1 || string.IsNullOrEmpty(MathTool.ToStr(QbDate.listBidFeature[0].CalcMod)) ? "" : MathTool.ToStr(QbDate.listBidFeature[0].CalcMod);
            excelTable.Rows.Add(dr);

            dr = excelTable.NewRow();
            dr[0] = "";
            dr[1] = QbDate.listBidFeature.Count < 1 || string.IsNullOrEmpty(MathTool.ToStr(QbDate.listBidFeature[0].TufangTiji)) ? "" : MathTool.ToStr(QbDate.listBidFeature[0].TufangTiji);
            excelTable.Rows.Add(dr);

            dr = excelTable.NewRow();
            dr[0] = "";
            dr[1] = QbDate.listBidFeature.Count < 1 || string.IsNullOrEmpty(MathTool.ToStr(QbDate.listBidFeature[0].TransportDistance)) ? "" : MathTool.ToStr(QbDate.listBidFeature[0].TransportDistance);
            excelTable.Rows.Add(dr);

            dr = excelTable.NewRow();
            dr[0] = "";
            dr[1] = QbDate.listBidFeature.Count < 1 || string.IsNullOrEmpty(MathTool.ToStr(QbDate.listBidFeature[0].SoilType)) ? "" : MathTool.ToStr(QbDate.listBidFeature[0].SoilType);
            dr[2] = "";
            dr[3] = QbDate.listBidFeature.Count < 1 || string.IsNullOrEmpty(MathTool.ToStr(QbDate.listBidFeature[0].CompactionFactor)) ? "" : MathTool.ToStr(QbDate.listBidFeature[0].CompactionFactor);
            excelTable.Rows.Add(dr);

            dr = excelTable.NewRow();
            dr[0] = "";
            dr[1] = QbDate.listBidFeature.Count < 1 || string.IsNullOrEmpty(MathTool.ToStr(QbDate.listBidFeature[0].StartDate)) ? "" : MathTool.ToStr(QbDate.listBidFeature[0].StartDate);
            dr[2] = "";
            dr[3] = QbDate.listBidFeature.Count < 1 || string.IsNullOrEmpty(MathTool.ToStr(QbDate.listBidFeature[0].EndDate)) ? "" : MathTool.ToStr(QbDate.listBidFeature[0].EndDate);
            excelTable.Rows.Add(dr);

            // This spacer row has no cell assigned, so all seven cells remain DBNull rather than
            // holding a string.
            dr = excelTable.NewRow();
            excelTable.Rows.Add(dr);

            dr = excelTable.NewRow();
            dr[0] = "";
            excelTable.Rows.Add(dr);

            dr = excelTable.NewRow();
            dr[0] = "";
            // These TbTzQdxx values need no count check because they are single properties rather
            // than list elements.
            dr[1] = string.IsNullOrEmpty(MathTool.ToStr(QbDate.TbTzQdxx.UnbalancedWorkloadReportPrice)) ? "" : MathTool.ToStr(QbDate.TbTzQdxx.UnbalancedWorkloadReportPrice);
            dr[2] = "";
            dr[3] = string.IsNullOrEmpty(MathTool.ToStr(QbDate.TbTzQdxx.EarthworkOverquantityReportPrice)) ? "" : MathTool.ToStr(QbDate.TbTzQdxx.EarthworkOverquantityReportPrice);
            excelTable.Rows.Add(dr);

            dr = excelTable.NewRow();
            dr[0] = "";
            dr[1] = string.IsNullOrEmpty(MathTool.ToStr(QbDate.TbTzQdxx.SoilClassificationReportPrice)) ? "" : MathTool.ToStr(QbDate.TbTzQdxx.SoilClassificationReportPrice);
            dr[2] = "";
            dr[3] = string.IsNullOrEmpty(MathTool.ToStr(QbDate.TbTzQdxx.EarthworkCoefficient)) ? "" : MathTool.ToStr(QbDate.TbTzQdxx.EarthworkCoefficient);
            excelTable.Rows.Add(dr);

            dr = excelTable.NewRow();
            excelTable.Rows.Add(dr);

            dr = excelTable.NewRow();
            dr[0] = "";
            dr[1] = "";
            dr[2] = "";
            dr[3] = "";
            dr[4] = "";
            excelTable.Rows.Add(dr);

            // Entries are copied in list order, one row each. SerialNo goes through
            // Convert.ToString while the other four fields go through MathTool.ToStr.
            for (int k = 0; k < QbDate.TbTzQdxx.listTbTz_QingDanMessage.Count; k++)
            {
                dr = excelTable.NewRow();
                dr[0] = Convert.ToString(QbDate.TbTzQdxx.listTbTz_QingDanMessage[k].SerialNo);
                dr[1] = MathTool.ToStr(QbDate.TbTzQdxx.listTbTz_QingDanMessage[k].ItemName);
                dr[2] = MathTool.ToStr(QbDate.TbTzQdxx.listTbTz_QingDanMessage[k].ItemUnit);
                dr[3] = MathTool.ToStr(QbDate.TbTzQdxx.listTbTz_QingDanMessage[k].ItemQuantity);
                dr[4] = MathTool.ToStr(QbDate.TbTzQdxx.listTbTz_QingDanMessage[k].ItemRemark);
                excelTable.Rows.Add(dr);
            }

            excelTable.TableName = "";
            return excelTable;
        }
        /// <summary>
        /// 将“成本测算及限价响应表”按要求转为excel表
        /// </summary>
        /// <returns></returns>
        public DataTable GetBFHBJExcel()
        {
            // Any exception while building the table is logged with its message and stack trace.
            // An empty table with no columns and no rows is then returned, so callers must handle
            // that result rather than a thrown error.
            try
            {
                DataTable excelTable = new DataTable();
                excelTable.TableName = "";

                // There are seven positional columns; the widest row fills indexes 0 to 5, so
                // column 6 is never set.
                excelTable.Columns.Add("", typeof(string));
                excelTable.Columns.Add("", typeof(string));
                excelTable.Columns.Add("", typeof(string));
                excelTable.Columns.Add("", typeof(string));
                excelTable.Columns.Add("", typeof(string));
                excelTable.Columns.Add("", typeof(string));
                excelTable.Columns.Add("", typeof(string));

                DataRow dr = excelTable.NewRow();
                dr[0] = "";
                // A null or empty source value stays blank; any other value is passed through
                // MathTool.FormatNumber before it is stored.
                dr[1] = string.IsNullOrEmpty(QbDate.ZjhsResponse.JgbdTdbd) ? "" : MathTool.FormatNumber(QbDate.ZjhsResponse.JgbdTdbd, "");
                dr[2] = "";
                dr[3] = string.IsNullOrEmpty(QbDate.ZjhsResponse.JgbdBdjg) ? "" : MathTool.FormatNumber(QbDate.ZjhsResponse.JgbdBdjg, "");
                excelTable.Rows.Add(dr);

                dr = excelTable.NewRow();
                // The second row carries a fixed text label in column 0 ahead of its two values.
                dr[0] = "综合取定运距";
                dr[1] = string.IsNullOrEmpty(QbDate.ZjhsResponse.DistanceTdbd) ? "" : MathTool.FormatNumber(QbDate.ZjhsResponse.DistanceTdbd, "");
                dr[2] = "";
                dr[3] = string.IsNullOrEmpty(QbDate.ZjhsResponse.DistanceBdjg) ? "" : MathTool.FormatNumber(QbDate.ZjhsResponse.DistanceBdjg, "");
                excelTable.Rows.Add(dr);

                dr = excelTable.NewRow();
                dr[0] = "";
                dr[1] = string.IsNullOrEmpty(QbDate.ZjhsResponse.ManTdbd) ? "" : MathTool.FormatNumber(QbDate.ZjhsResponse.ManTdbd, "");
                dr[2] = "";
                dr[3] = string.IsNullOrEmpty(QbDate.ZjhsResponse.ManBdjg) ? "" : MathTool.FormatNumber(QbDate.ZjhsResponse.ManBdjg, "");
                dr[4] = "";
                // Only this third row has a third value, in column 5, with column 4 blank before
                // it.
                dr[5] = string.IsNullOrEmpty(QbDate.ZjhsResponse.ManXianJia) ? "" : MathTool.FormatNumber(QbDate.ZjhsResponse.ManXianJia, "");
                excelTable.Rows.Add(dr);
                return excelTable;
            }
            catch (Exception e)
            {
                Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("表名：成本测算及限价响应表" + e.Message + Environment.NewLine + e.StackTrace);
                return new DataTable();
            }
        }
    }
}
