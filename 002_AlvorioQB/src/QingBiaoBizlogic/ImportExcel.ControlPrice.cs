/*
 * Builds the bid-price tables from the list fields of qingbiao_Date and appends them to the shared
 * DataSet ds. GetKzjbjExcel runs each generator in a fixed order and adds each returned table to
 * ds. Each generator builds a fresh DataTable, fills one row per source item, and names the table
 * before returning it. These names are how the tables are told apart once they are in ds.
 */
using Alvorio.QB.QingBiaoModel;
using System;
using System.Data;

namespace Alvorio.QB.QingBiaoBizlogic
{
    public partial class ImportExcel
    {
       /// <summary>
       /// Adds four tables to ds in a fixed order. Each shown table has a fixed TableName, so
       /// running this twice on the same ds makes DataSet.Tables.Add throw DuplicateNameException.
       /// </summary>
       private void GetKzjbjExcel()
        {
            DataTable dataTable = new DataTable();

            //投标总价表格
            dataTable = GenExcelTable_TbZj();
            ds.Tables.Add(dataTable);

            //投标单价表格
            dataTable = GenExcelTable_TbDj();
            ds.Tables.Add(dataTable);

            //任措金
            dataTable = GenExcelTable_Rcj();
            ds.Tables.Add(dataTable);

            dataTable = GenExcelTable_CsfHj();
            ds.Tables.Add(dataTable);
        }

       
        //投标总价表格
       private DataTable GenExcelTable_TbZj()
        {
            DataTable dataTable = new DataTable();

            // Columns added without a type default to string.
            dataTable.Columns.Add(@"序号");
            dataTable.Columns.Add(@"投标单价");

            DataRow row;

            row = dataTable.NewRow();

            // The lot labels are fixed, so the table always has exactly three rows, whatever the
            // list length.
            row[0] = @"第一标段";
            row[1] = qingbiao_Date.listKzjBj_TbZj[0];
            dataTable.Rows.Add(row);

            row = dataTable.NewRow();

            row[0] = @"第二标段";
            row[1] = qingbiao_Date.listKzjBj_TbZj[1];
            dataTable.Rows.Add(row);


            row = dataTable.NewRow();
            row[0] = @"第三标段";
            // The third lot is optional, so with only two prices its cell stays DBNull. The first
            // two prices are always read, so a list shorter than two throws
            // ArgumentOutOfRangeException.
            if (qingbiao_Date.listKzjBj_TbZj.Count > 2)
            {
                row[1] = qingbiao_Date.listKzjBj_TbZj[2];
            }
            dataTable.Rows.Add(row);

            dataTable.TableName = @"投标总价";
            return dataTable;
        }


        //投标单价表格 
        private DataTable GenExcelTable_TbDj()
        {
            DataTable dataTable = new DataTable();

            // The name column is typed int but is given Gcmc.ToString(). The DataRow converts that
            // string to int, so a value that is not numeric throws ArgumentException.
            dataTable.Columns.Add(@"工程名称", typeof(int));
            dataTable.Columns.Add(@"序号", typeof(string));
            dataTable.Columns.Add(@"子目号", typeof(string));
            dataTable.Columns.Add(@"名称", typeof(string));
            dataTable.Columns.Add(@"单位", typeof(string));
            dataTable.Columns.Add(@"数量", typeof(double));
            dataTable.Columns.Add(@"单价", typeof(double));
            dataTable.Columns.Add(@"单项金额", typeof(string));

            DataRow row_汇总;
            DataRow row;

            // A non-null listKzjBj_TbDjSx wins even when it is empty: that yields a table with no
            // rows, and listKzjBj_TbDj is ignored. Only when it is null is listKzjBj_TbDj read,
            // and it must then be non-null.
            if (qingbiao_Date.listKzjBj_TbDjSx != null)
            {
                for (int i = 0; i < qingbiao_Date.listKzjBj_TbDjSx.Count; i++)
                {
                    row_汇总 = dataTable.NewRow();

                    row_汇总[0] = qingbiao_Date.listKzjBj_TbDjSx[i].Gcmc.ToString();

                    row_汇总[1] = Convert.ToString(qingbiao_Date.listKzjBj_TbDjSx[i].Xh);

                    row_汇总[2] = Convert.ToString(qingbiao_Date.listKzjBj_TbDjSx[i].Zmh);

                    row_汇总[3] = Convert.ToString(qingbiao_Date.listKzjBj_TbDjSx[i].Mc);

                    row_汇总[4] = Convert.ToString(qingbiao_Date.listKzjBj_TbDjSx[i].Dw);

                    // Quantity and unit price go into double columns, where an empty string would
                    // fail to convert. So a null or empty value is replaced by "0" and stored as
                    // 0.0, while a value such as 12.5 round-trips through "12.5" back to 12.5.
                    row_汇总[5] = string.IsNullOrEmpty(Convert.ToString(qingbiao_Date.listKzjBj_TbDjSx[i].Sl)) ? "0" : Convert.ToString(qingbiao_Date.listKzjBj_TbDjSx[i].Sl);

                    row_汇总[6] = string.IsNullOrEmpty(Convert.ToString(qingbiao_Date.listKzjBj_TbDjSx[i].Dj)) ? "0" : Convert.ToString(qingbiao_Date.listKzjBj_TbDjSx[i].Dj);

                    // The amount column is string-typed and gets no "0" default, so an empty value
                    // stays empty.
                    row_汇总[7] = Convert.ToString(qingbiao_Date.listKzjBj_TbDjSx[i].Dxje);

                    dataTable.Rows.Add(row_汇总);
                }
            }
            else
            {
                for (int k = 0; k < qingbiao_Date.listKzjBj_TbDj.Count; k++)
                {
                    row = dataTable.NewRow();

                    row[0] = qingbiao_Date.listKzjBj_TbDj[k].Gcmc.ToString();

                    row[1] = Convert.ToString(qingbiao_Date.listKzjBj_TbDj[k].Xh);

                    row[2] = Convert.ToString(qingbiao_Date.listKzjBj_TbDj[k].Zmh);

                    row[3] = Convert.ToString(qingbiao_Date.listKzjBj_TbDj[k].Mc);

                    row[4] = Convert.ToString(qingbiao_Date.listKzjBj_TbDj[k].Dw);

                    // The same "0" default applies here as in the other branch, for the same
                    // double columns.
                    row[5] = string.IsNullOrEmpty(Convert.ToString(qingbiao_Date.listKzjBj_TbDj[k].Sl)) ? "0" : Convert.ToString(qingbiao_Date.listKzjBj_TbDj[k].Sl);

                    row[6] = string.IsNullOrEmpty(Convert.ToString(qingbiao_Date.listKzjBj_TbDj[k].Dj)) ? "0" : Convert.ToString(qingbiao_Date.listKzjBj_TbDj[k].Dj);

                    row[7] = Convert.ToString(qingbiao_Date.listKzjBj_TbDj[k].Dxje);

                    dataTable.Rows.Add(row);
                }
            }
            
            // Rows from either branch share this table name and column layout.
            dataTable.TableName = @"投标单价";

            return dataTable;
        }
    }
}
