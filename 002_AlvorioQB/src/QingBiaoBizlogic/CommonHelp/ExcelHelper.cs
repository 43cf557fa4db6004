using System;
using System.Data;
using System.IO;
using Alvorio.QB.QingBiaoCommon;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Alvorio.QB.QingBiaoBizlogic.CommonHelp.Helper
{
    /// <summary>
    /// 把数据集写成Excel文件：每张表一个工作表
    /// </summary>
    public static class ExcelHelper
    {
        /// <summary>
        /// .xlsx 写成 Excel 2007 格式；其余交给 ExportToExcel 写成 .xls
        /// </summary>
        public static void DataSetToExcel(DataSet ds, string filePath)
        {
            if (!string.Equals(Path.GetExtension(filePath), ".xlsx", StringComparison.OrdinalIgnoreCase))
            {
                ExportToExcel.Export(ds, filePath);
                return;
            }
            XSSFWorkbook book = new XSSFWorkbook();
            foreach (DataTable table in ds.Tables)
            {
                ISheet sheet = book.CreateSheet(table.TableName);
                IRow header = sheet.CreateRow(0);
                foreach (DataColumn column in table.Columns)
                {
                    header.CreateCell(column.Ordinal).SetCellValue(column.ColumnName);
                }
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    IRow row = sheet.CreateRow(i + 1);
                    foreach (DataColumn column in table.Columns)
                    {
                        row.CreateCell(column.Ordinal).SetCellValue(Convert.ToString(table.Rows[i][column]));
                    }
                }
            }
            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                book.Write(fs);
            }
        }
    }
}
