/*
 * Converts DataSets to and from .xls workbooks through NPOI's HSSF model. Export(DataSet) builds
 * the whole workbook in memory. Each table gets a sheet with a merged title row (row 0), a bold
 * header row (row 1) and data from row 2, and the data spills into further sheets once a sheet's
 * row index reaches 65535. The file overload writes that stream to disk. ExcelToDataTable reads
 * the same layout back: row 1 sets the column count and rows 2 onward hold the data. It renames
 * the first six columns through ReplaceColumnName and adds a DanWeiGuid column filled with new
 * Guids.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using System.Data.SqlClient;
using NPOI.HPSF;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoCommon
{
    /// <summary>
    /// 导入&&导出excel文件类
    /// </summary>
    public static class ExportToExcel
    {
        /// <summary>
        /// 将DataSet中的每个 DataTable导出到Excel的不同表(Sheet)中 ,同时支持大数据量的导出而不会出现异常导致导出失败\
        /// </summary>
        public static void Export(DataSet ds, string strFileName)
        {
            // The in-memory workbook is copied to the file in one write; FileMode.Create
            // overwrites an existing file of that name.
            using (MemoryStream ms = Export(ds))
            {
                using (FileStream fs = new FileStream(strFileName, FileMode.Create, FileAccess.Write))
                {
                    byte[] data = ms.ToArray();
                    fs.Write(data, 0, data.Length);
                    fs.Flush();
                }
            }
        }

        /// <summary>
        /// 将DataSet中的每个 DataTable导出到Excel的不同表(Sheet)中 ,同时支持大数据量的导出而不会出现异常导致导出失败\
        /// </summary>
        public static MemoryStream Export(DataSet ds)
        {
            //创建Excel文件的对象
            HSSFWorkbook book = new HSSFWorkbook();
            // These three styles are created once per workbook and shared by every sheet, so the
            // font set on them for a later table also applies to cells styled for earlier ones.
            HSSFCellStyle headStyle = (HSSFCellStyle)book.CreateCellStyle();
            HSSFCellStyle innerStyle = (HSSFCellStyle)book.CreateCellStyle();
            HSSFCellStyle dateStyle = (HSSFCellStyle)book.CreateCellStyle();
            // Document and summary properties are written into the .xls; CreateDateTime takes the
            // local time of the export.
            DocumentSummaryInformation dsi = PropertySetFactory.CreateDocumentSummaryInformation();
            dsi.Company = "Alvorio";
            book.DocumentSummaryInformation = dsi;
            SummaryInformation si = PropertySetFactory.CreateSummaryInformation();
            si.Author = "文件作者信息"; //填加xls文件作者信息
            si.ApplicationName = "创建程序信息"; //填加xls文件创建程序信息
            si.LastAuthor = "最后保存者信息"; //填加xls文件最后保存者信息
            si.Comments = "作者信息"; //填加xls文件作者信息
            si.Title = "标题信息"; //填加xls文件标题信息
            si.Subject = "主题信息";//填加文件主题信息
            si.CreateDateTime = DateTime.Now;
            book.SummaryInformation = si;
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                DataTable dt = ds.Tables[i];
                ISheet sheet = book.CreateSheet(dt.TableName);
                HSSFDataFormat format = (HSSFDataFormat)book.CreateDataFormat();
                // Widths are byte counts in code page 936 of the column name and of every cell's
                // ToString text, keeping the largest per column; only a width over 255 bytes is
                // acted on below.
                int[] arrColWidth = new int[dt.Columns.Count];
                foreach (DataColumn item in dt.Columns)
                {
                    arrColWidth[item.Ordinal] = Encoding.GetEncoding(936).GetBytes(item.ColumnName.ToString()).Length;
                }
                for (int m = 0; m < dt.Rows.Count; ++m)
                {
                    for (int j = 0; j < dt.Columns.Count; ++j)
                    {
                        int intTemp = Encoding.GetEncoding(936).GetBytes(dt.Rows[m][j].ToString()).Length;
                        if (intTemp > arrColWidth[j])
                        {
                            arrColWidth[j] = intTemp;
                        }
                    }
                }
                int rowIndex = 0;
                IRow titleRow = sheet.CreateRow(0);
                titleRow.HeightInPoints = 25;
                titleRow.CreateCell(0).SetCellValue(dt.TableName);
                headStyle.Alignment = HorizontalAlignment.Center;
                var headFont = (HSSFFont)book.CreateFont();
                headFont.FontHeightInPoints = 20;
                headFont.Boldweight = 700;
                headStyle.SetFont(headFont);
                titleRow.GetCell(0).CellStyle = headStyle;
                // The title cell is merged across row 0 from column 0 to the table's last column.
                sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(0, 0, 0, dt.Columns.Count - 1));
                IRow headerRow = sheet.CreateRow(1);
                innerStyle.Alignment = HorizontalAlignment.Center;
                var innerFont = (HSSFFont)book.CreateFont();
                innerFont.FontHeightInPoints = 10;
                innerFont.Boldweight = 700;
                innerStyle.SetFont(innerFont);
                foreach (DataColumn item in dt.Columns)
                {
                    //列名
                    headerRow.CreateCell(item.Ordinal).SetCellValue(item.ColumnName);
                    headerRow.GetCell(item.Ordinal).CellStyle = innerStyle;
                    if (arrColWidth[item.Ordinal] > 255)
                    {
                        // 20000 is in units of 1/256 of a character width, about 78 characters;
                        // columns at or under 255 bytes keep the default width.
                        sheet.SetColumnWidth(item.Ordinal, 200 * 100);
                    }
                }

                foreach (DataRow row in dt.Rows)
                {
                    //excel的一个工作表只能容纳65535条记录，如果超过65535条记录就创建一个新的工作表
                    if (rowIndex == 65535 || rowIndex == 0)
                    {
                        // rowIndex 0 marks this table's first data row, which starts at row 2
                        // below the title and header. At 65535 a new sheet is started, also at row
                        // 2 but without title or header rows; for example, 70000 rows put 65533 on
                        // the first sheet (rows 2 to 65534) and 4467 on the next.
                        if (rowIndex != 0)
                        {
                            // Sheet names are cut at 31 characters, so the table name is shortened to keep the suffix.
                            string suffix = "_" + book.NumberOfSheets;
                            // With one table named Sheet1, NumberOfSheets is 1 here, so the new
                            // sheet is Sheet1_1; a 40-character name is cut to 29 characters
                            // before "_1".
                            sheet = book.CreateSheet(dt.TableName.Substring(0, Math.Min(dt.TableName.Length, 31 - suffix.Length)) + suffix);
                        }
                        rowIndex = 2;
                    }
                    IRow dataRow = sheet.CreateRow(rowIndex);
                    foreach (DataColumn column in dt.Columns)
                    {
                        HSSFCell newCell = (HSSFCell)dataRow.CreateCell(column.Ordinal);

                        // Every value goes through ToString, so a DBNull becomes an empty string
                        // and the typed cases below parse that text back.
                        string drValue = row[column].ToString();

                        // The case is chosen by the column's declared type, and a failed parse
                        // leaves the default: DateTime.MinValue, false or 0. Types not listed,
                        // such as Guid or Single, are written as empty cells.
                        switch (column.DataType.ToString())
                        {
                            case "System.String"://字符串类型
                                newCell.SetCellValue(drValue);
                                break;
                            case "System.DateTime"://日期类型
                                DateTime dateV;
                                DateTime.TryParse(drValue, out dateV);
                                newCell.SetCellValue(dateV);

                                // The date format goes on the shared dateStyle, which is assigned
                                // only to date cells.
                                dateStyle.DataFormat = format.GetFormat("yyyy-mm-dd");
                                break;
                            case "System.Boolean"://布尔型
                                bool boolV = false;
                                bool.TryParse(drValue, out boolV);
                                newCell.SetCellValue(boolV);
                                break;
                            case "System.Int16"://整型
                            case "System.Int32":
                            case "System.Int64":
                            case "System.Byte":
                                // Parsed as long so Int64 values keep their full range.
                                long intV = 0;
                                long.TryParse(drValue, out intV);
                                newCell.SetCellValue(intV);
                                break;
                            // Decimal values pass through double, so digits beyond double
                            // precision are rounded.
                            case "System.Decimal"://浮点型
                            case "System.Double":
                                double doubV = 0;
                                double.TryParse(drValue, out doubV);
                                newCell.SetCellValue(doubV);
                                break;
                            case "System.DBNull"://空值处理
                                newCell.SetCellValue("");
                                break;
                            default:
                                newCell.SetCellValue("");
                                break;
                        }
                        if (column.DataType == typeof(DateTime))
                            newCell.CellStyle = dateStyle;
                    }
                    rowIndex++;
                }
            }

            // Position is reset to 0 so the caller can read the stream from the start; the caller
            // owns and disposes it.
            MemoryStream ms = new MemoryStream();
            book.Write(ms);
            ms.Flush();
            ms.Position = 0;
            return ms;
        }

        /// <summary>
        /// 读取excel
        /// </summary>
        /// <param name="fileName">文件绝对路径</param>
        /// <returns>datatable</returns>
        public static DataTable ExcelToDataTable(string fileName)
        {
            // dt stays null if no sheet has a usable row 1, and it is replaced for each usable
            // sheet, so only the last such sheet's table is returned.
            DataTable dt = null;

            HSSFWorkbook hssfworkbook;
            // The file is needed only while the workbook is parsed into memory, so it is closed
            // right after.
            using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                hssfworkbook = new HSSFWorkbook(file);
            }
            //循环所有sheet页
            int sheetVrt = hssfworkbook.NumberOfSheets;
            for (int n = 0; n < sheetVrt; n++)
            {
                ISheet sheet = hssfworkbook.GetSheetAt(n);
                if (sheet == null)
                {
                    continue;
                }
                // Row 1 is the header row in the layout Export writes; a sheet without it is
                // skipped.
                IRow tempratureRow = sheet.GetRow(1);
                if (tempratureRow == null)
                {
                    continue;
                }
                int startIdx = tempratureRow.FirstCellNum;
                // LastCellNum is one past the last cell index, so a header with cells 0 to 5 gives
                // startIdx 0 and endIdx 6.
                int endIdx = tempratureRow.LastCellNum;
                if (startIdx == endIdx)
                {
                    continue;
                }
                dt = new DataTable(sheet.SheetName);
                int columnCount = tempratureRow.LastCellNum;
                // The new columns get the default names Column1, Column2 and so on, which
                // ReplaceColumnName maps for the first six; the header cells' text is never read.
                for (int ii = startIdx; ii < columnCount; ii++)
                {
                    dt.Columns.Add();
                }
                for (int ii = startIdx; ii < columnCount; ii++)
                {
                    dt.Columns[ii].ColumnName = ReplaceColumnName(dt.Columns[ii].ColumnName);
                }
                // With startIdx 0, this extra column sits at index endIdx, which the loop below
                // fills with a new Guid string.
                dt.Columns.Add("DanWeiGuid");
                // Data is read from row 2 through LastRowNum; a missing row adds no DataRow.
                for (int i = 2; i <= sheet.LastRowNum; i++)
                {
                    if (sheet.GetRow(i) == null)
                        continue;
                    DataRow dr = dt.Rows.Add();
                    // j runs one past the last cell so that it also reaches the DanWeiGuid column.
                    for (int j = startIdx; j < endIdx + 1; j++)
                    {
                        // Column 0 is read as text; any other cell is converted to text and parsed
                        // as a double, and a blank or non-numeric cell keeps its text.
                        if (j != endIdx && sheet.GetRow(i).GetCell(j) == null)
                            continue;
                        // The first column's cell is read without conversion, so it is expected to
                        // be a text cell.
                        if (j == 0)
                            dr[j] = sheet.GetRow(i).GetCell(j).StringCellValue;
                        else if (j == endIdx)
                            dr[j] = Guid.NewGuid().ToString();
                        else
                        {
                            // SetCellType changes the cell only in the loaded workbook, which is
                            // not saved back to the file.
                            sheet.GetRow(i).GetCell(j).SetCellType(CellType.String);
                            string cellText = sheet.GetRow(i).GetCell(j).StringCellValue;
                            dr[j] = double.TryParse(cellText, out double cellNumber) ? (object)cellNumber : cellText;
                        }
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// Maps the default names Column1 to Column6 to fixed field names; any other name is
        /// returned unchanged.
        /// </summary>
        private static string ReplaceColumnName(string Name)
        {
            switch (Name)
            {
                case "Column1":
                    Name = "DanWeiName";
                    break;
                case "Column2":
                    Name = "XiaFuLv";
                    break;
                case "Column3":
                    Name = "TouBiaoPrice";
                    break;
                case "Column4":
                    Name = "JiZhunZhi";
                    break;
                case "Column5":
                    Name = "ChaELv";
                    break;
                case "Column6":
                    Name = "EcoMark";
                    break;
            }
            return Name;
        }
    }
}
