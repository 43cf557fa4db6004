/*
 * Builds in-memory DataTables for export from the bill data held in qingBiao_Date, one table per
 * sheet method. Each method declares a fixed set of string columns, then calls IsQingDanMode() to
 * choose its source. In that mode rows come from listQDTBQingDan or from the "QDTB1001" entry of
 * DicQDDataErrors; otherwise they come from listQingDanItem or listMeasureAccordCheck. Every
 * source item becomes one row, in list order, with each field passed through Convert.ToString.
 * Neither method writes back to qingBiao_Date, and each call returns a new table, so the data must
 * be loaded before either is called.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

namespace Alvorio.QB.QingBiaoBizlogic
{
    public partial class ImportExcel
    {
        /// <summary>
        /// Produces a seven-column table named "Date". The headers are the same in both modes, but
        /// the fields placed under them change: in QingDan mode the first column holds QDBM and the
        /// second holds QDMC. An empty source list yields the columns with no rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable Sheet_qddjwlylb()
        {
            DataTable datatable = new DataTable();
            datatable.TableName = "Date";
            datatable.Columns.Add("所属任务机构数", typeof(string));
            datatable.Columns.Add("扩展文件类型", typeof(string));
            datatable.Columns.Add("文件类型允许扩展", typeof(string));
            datatable.Columns.Add("文件大小", typeof(string));
            datatable.Columns.Add("序号", typeof(string));
            datatable.Columns.Add("clbh", typeof(string));
            datatable.Columns.Add("jldwbh", typeof(string));

            // The mode is checked once, so the whole table comes from a single source list and the
            // two lists are never mixed.
            if (IsQingDanMode())
            {
                for (int indexQD = 0; indexQD < qingBiao_Date.listQDTBQingDan.Count; indexQD++)
                {
                    DataRow row;

                    row = datatable.NewRow();
                    // In this branch the seven headers are filled, in order, from QDBM, QDMC,
                    // QDLX, BDDXBH, GCL, JLDW and HJ.
                    row["所属任务机构数"] = Convert.ToString(qingBiao_Date.listQDTBQingDan[indexQD].QDBM);
                    row["扩展文件类型"] = Convert.ToString(qingBiao_Date.listQDTBQingDan[indexQD].QDMC);
                    row["文件类型允许扩展"] = Convert.ToString(qingBiao_Date.listQDTBQingDan[indexQD].QDLX);
                    row["文件大小"] = Convert.ToString(qingBiao_Date.listQDTBQingDan[indexQD].BDDXBH);
                    row["序号"] = Convert.ToString(qingBiao_Date.listQDTBQingDan[indexQD].GCL);
                    row["clbh"] = Convert.ToString(qingBiao_Date.listQDTBQingDan[indexQD].JLDW);
                    row["jldwbh"] = Convert.ToString(qingBiao_Date.listQDTBQingDan[indexQD].HJ);

                    // NewRow only creates a row that matches the schema; the row appears in the
                    // returned table only after it is added here.
                    datatable.Rows.Add(row);
                }
            }
            else
            {
                for (int indexQingDan = 0; indexQingDan < qingBiao_Date.listQingDanItem.Count; indexQingDan++)
                {
                    DataRow row;

                    row = datatable.NewRow();
                    // Outside QingDan mode the headers are filled, in order, from BDDXBH, QDBM,
                    // XMMC, XMTZ, JLDW, GCL and ZHDJ. Code that reads the table by header
                    // therefore gets different fields depending on the mode.
                    row["所属任务机构数"] = Convert.ToString(qingBiao_Date.listQingDanItem[indexQingDan].BDDXBH);
                    row["扩展文件类型"] = Convert.ToString(qingBiao_Date.listQingDanItem[indexQingDan].QDBM);
                    row["文件类型允许扩展"] = Convert.ToString(qingBiao_Date.listQingDanItem[indexQingDan].XMMC);
                    row["文件大小"] = Convert.ToString(qingBiao_Date.listQingDanItem[indexQingDan].XMTZ);
                    row["序号"] = Convert.ToString(qingBiao_Date.listQingDanItem[indexQingDan].JLDW);
                    row["clbh"] = Convert.ToString(qingBiao_Date.listQingDanItem[indexQingDan].GCL);
                    row["jldwbh"] = Convert.ToString(qingBiao_Date.listQingDanItem[indexQingDan].ZHDJ);

                    datatable.Rows.Add(row);
                }
            }

            return datatable;

        }


        /// <summary>
        /// Produces an eight-column table, also named "Date", with one row per subdivision work,
        /// inspection lot and process entry, together with its basis text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable Sheet_csxmfhxjc()
        {

            DataTable datatable = new DataTable();
            datatable.TableName = "Date";
            datatable.Columns.Add("分项工程", typeof(string));
            datatable.Columns.Add("分项工程描述", typeof(string));
            datatable.Columns.Add("检验批", typeof(string));
            datatable.Columns.Add("检验批编码", typeof(string));
            datatable.Columns.Add("检验批描述", typeof(string));
            datatable.Columns.Add("工序名称", typeof(string));
            datatable.Columns.Add("工序说明", typeof(string));
            datatable.Columns.Add("实施依据", typeof(string));

            if (IsQingDanMode())
            {
                // In QingDan mode the rows come from the list stored under "QDTB1001" in
                // DicQDDataErrors. The key is looked up again for the bound check and for every
                // field, so it must resolve to the same list for the whole loop.
                for (int indexDicQDDataErrors_QDTB0404 = 0; indexDicQDDataErrors_QDTB0404 < qingBiao_Date.DicQDDataErrors["QDTB1001"].Count; indexDicQDDataErrors_QDTB0404++)
                {
                    DataRow row;

                    row = datatable.NewRow();
                    row["分项工程"] = Convert.ToString(qingBiao_Date.DicQDDataErrors["QDTB1001"][indexDicQDDataErrors_QDTB0404].fxgcbm);
                    row["分项工程描述"] = Convert.ToString(qingBiao_Date.DicQDDataErrors["QDTB1001"][indexDicQDDataErrors_QDTB0404].fxgcms);
                    row["检验批"] = Convert.ToString(qingBiao_Date.DicQDDataErrors["QDTB1001"][indexDicQDDataErrors_QDTB0404].jyp);
                    row["检验批编码"] = Convert.ToString(qingBiao_Date.DicQDDataErrors["QDTB1001"][indexDicQDDataErrors_QDTB0404].jypbm);
                    row["检验批描述"] = Convert.ToString(qingBiao_Date.DicQDDataErrors["QDTB1001"][indexDicQDDataErrors_QDTB0404].jypms);
                    row["工序名称"] = Convert.ToString(qingBiao_Date.DicQDDataErrors["QDTB1001"][indexDicQDDataErrors_QDTB0404].gxmc);
                    row["工序说明"] = Convert.ToString(qingBiao_Date.DicQDDataErrors["QDTB1001"][indexDicQDDataErrors_QDTB0404].gxsm);
                    row["实施依据"] = Convert.ToString(qingBiao_Date.DicQDDataErrors["QDTB1001"][indexDicQDDataErrors_QDTB0404].nr);

                    datatable.Rows.Add(row);
                }
            }
            else
            {
                // Otherwise listMeasureAccordCheck supplies the rows. Its field names differ
                // (fxgrmc, jypmc, gz, gzsm), but they fill the same headers in the same order, so
                // both modes give one schema.
                for (int indexDicQDDataErrors_QDTB0404 = 0; indexDicQDDataErrors_QDTB0404 < qingBiao_Date.listMeasureAccordCheck.Count; indexDicQDDataErrors_QDTB0404++)
                {
                    DataRow row;

                    row = datatable.NewRow();
                    row["分项工程"] = Convert.ToString(qingBiao_Date.listMeasureAccordCheck[indexDicQDDataErrors_QDTB0404].fxgrmc);

                    row["分项工程描述"] = Convert.ToString(qingBiao_Date.listMeasureAccordCheck[indexDicQDDataErrors_QDTB0404].fxgcms);

                    row["检验批"] = Convert.ToString(qingBiao_Date.listMeasureAccordCheck[indexDicQDDataErrors_QDTB0404].jypmc);

                    row["检验批编码"] = Convert.ToString(qingBiao_Date.listMeasureAccordCheck[indexDicQDDataErrors_QDTB0404].jypbm);

                    row["检验批描述"] = Convert.ToString(qingBiao_Date.listMeasureAccordCheck[indexDicQDDataErrors_QDTB0404].jypms);

                    row["工序名称"] = Convert.ToString(qingBiao_Date.listMeasureAccordCheck[indexDicQDDataErrors_QDTB0404].gz);

                    row["工序说明"] = Convert.ToString(qingBiao_Date.listMeasureAccordCheck[indexDicQDDataErrors_QDTB0404].gzsm);

                    row["实施依据"] = Convert.ToString(qingBiao_Date.listMeasureAccordCheck[indexDicQDDataErrors_QDTB0404].nr);

                    datatable.Rows.Add(row);
                }
            }

            // Rows keep the order of the source list; nothing is sorted or filtered.
            return datatable;

        }


    }

}
