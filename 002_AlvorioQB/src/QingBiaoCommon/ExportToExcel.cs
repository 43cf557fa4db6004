/*
 * Converts between a DataSet and legacy .xls workbooks through NPOI. Export(DataSet) builds the
 * whole workbook in memory, with one sheet per table holding a merged title in row 0, bold column
 * headers in row 1 and typed data cells from row 2, and the file overload copies that stream to
 * disk. ExcelToDataTable reads the same layout back: headers from row 1 and values from row 2. It
 * renames known headers through ReplaceColumnName and appends a RowGuid column filled with fresh
 * GUIDs. The four cell styles are created once per workbook and shared by every sheet, so any
 * change made to them inside the table loop applies to all tables.
 */
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
namespace Alvorio.QB.QingBiaoCommon
{
    public static class ExportToExcel
    {
        /// <summary>
        /// Builds the workbook through Export(DataSet) and writes its bytes to strFileName;
        /// FileMode.Create replaces any existing file.
        /// </summary>
        public static void Export(DataSet ds, string strFileName)
        {
            using (MemoryStream stream = Export(ds) as MemoryStream)
            {
                using (FileStream write = new FileStream(strFileName, FileMode.Create, FileAccess.Write))
                {
                    // ToArray copies the whole buffer whatever the stream's Position is, so the
                    // rewind done inside Export does not matter here.
                    byte[] buffer = stream.ToArray();
                    write.Write(buffer, 0, buffer.Length);
                    write.Flush();
                }
            }
        }
        /// <summary>
        /// Returns a new MemoryStream positioned at 0 that the caller must dispose; every table in
        /// ds becomes at least one sheet.
        /// </summary>
        public static MemoryStream Export(DataSet ds)
        {
            HSSFWorkbook book = new HSSFWorkbook();
            // Shared styles: style1 for titles, style for headers, style2 for ordinary data cells
            // and style3 for dates.
            HSSFCellStyle style1 = (HSSFCellStyle)book.CreateCellStyle();
            HSSFCellStyle style = (HSSFCellStyle)book.CreateCellStyle();
            HSSFCellStyle style2 = (HSSFCellStyle)book.CreateCellStyle();
            HSSFCellStyle style3 = (HSSFCellStyle)book.CreateCellStyle();
            // Document properties are fixed strings, apart from the creation time, which is the
            // local time of the call.
            DocumentSummaryInformation information = PropertySetFactory.CreateDocumentSummaryInformation();
            information.Company = "by www.company.example 示例公司";
            book.DocumentSummaryInformation = information;
            SummaryInformation information2 = PropertySetFactory.CreateSummaryInformation();
            information2.Author = "by user01 李明";
            information2.ApplicationName = "www.user01.example";
            information2.LastAuthor = "by www.company.example 示例公司";
            information2.Comments = "notes.example";
            information2.Title = "文件标题:以新换旧 财富膨胀 http://www.company.example";
            information2.Subject = "测试 by user01 李明";
            information2.CreateDateTime = DateTime.Now;
            book.SummaryInformation = information2;
            int num = 0;
            while (num < ds.Tables.Count)
            {
                DataTable table = ds.Tables[num];
                HSSFSheet sheet = (HSSFSheet)book.CreateSheet(table.TableName);
                HSSFDataFormat format = (HSSFDataFormat)book.CreateDataFormat();
                // For each column, holds the largest byte count under code page 936 across the
                // header and every value. For example, a 4-byte header whose longest value is 300
                // bytes ends at 300, which triggers the wide column below.
                int[] numArray = new int[table.Columns.Count];
                foreach (DataColumn column in table.Columns)
                {
                    numArray[column.Ordinal] = Encoding.GetEncoding(936).GetBytes(column.ColumnName.ToString()).Length;
                }
                for (int index = 0; index < table.Rows.Count; index++)
                {
                    for (int j = 0; j < table.Columns.Count; j++)
                    {
                        // A DBNull value turns into an empty string here and counts as 0 bytes.
                        int length = Encoding.GetEncoding(936).GetBytes(table.Rows[index][j].ToString()).Length;
                        if (length > numArray[j])
                        {
                            numArray[j] = length;
                        }
                    }
                }
                HSSFRow row = (HSSFRow)sheet.CreateRow(0);
                row.HeightInPoints = 25f;
                row.CreateCell(0).SetCellValue(table.TableName);
                style1.Alignment = HorizontalAlignment.Center;
                HSSFFont font = (HSSFFont)book.CreateFont();
                font.FontHeightInPoints = 20;
                font.Boldweight = 700;
                style1.SetFont(font);
                row.GetCell(0).CellStyle = style1;
                // Merges the title across all columns of row 0; with 3 columns this is
                // Region(0,0,0,2), cells A1 to C1.
                sheet.AddMergedRegion(new Region(0, 0, 0, table.Columns.Count - 1));
                HSSFRow row2 = (HSSFRow)sheet.CreateRow(1);
                style.Alignment = HorizontalAlignment.Center;
                HSSFFont font2 = (HSSFFont)book.CreateFont();
                font2.FontHeightInPoints = 10;
                font2.Boldweight = 700;
                style.SetFont(font2);
                foreach (DataColumn column in table.Columns)
                {
                    row2.CreateCell(column.Ordinal).SetCellValue(column.ColumnName);
                    row2.GetCell(column.Ordinal).CellStyle = style;
                    // Only columns whose widest entry exceeds 255 bytes get a fixed width of
                    // 20000, in 1/256-character units. All other columns keep the default width.
                    if (numArray[column.Ordinal] > 255)
                    {
                        sheet.SetColumnWidth(column.Ordinal, 20000);
                    }
                }
                // Next row index to write. 0 means no data row has been written yet for this
                // table.
                int num3 = 0;
                foreach (DataRow dataRow in table.Rows)
                {
                    // Data rows start at row 2, below the title and header rows. When the counter
                    // reaches 65535 (the .xls row limit), writing moves to a new sheet named after
                    // the table plus the sheet count. That sheet gets no title or header, and its data again starts at
                    // row 2.
                    if ((num3 == 65535) || (num3 == 0))
                    {
                        if (num3 != 0)
                        {
                            // Sheet names are cut at 31 characters, so the table name is shortened to keep the suffix.
                            string suffix = "_" + book.NumberOfSheets;
                            // NumberOfSheets counts sheets from all earlier tables too. For a
                            // 40-character table name when the book holds 1 sheet, the suffix is
                            // "_1", so the name keeps 29 characters and ends in "_1".
                            sheet = (HSSFSheet)book.CreateSheet(table.TableName.Substring(0, Math.Min(table.TableName.Length, 31 - suffix.Length)) + suffix);
                        }
                        // Rows 0 and 1 stay reserved on the first sheet, and the same offset is
                        // reused on overflow sheets.
                        num3 = 2;
                    }
                    HSSFRow row3 = (HSSFRow)sheet.CreateRow(num3);
                    foreach (DataColumn column in table.Columns)
                    {
                        HSSFCell cell2 = (HSSFCell)row3.CreateCell(column.Ordinal);
                        string str = dataRow[column].ToString();
                        string str3 = column.DataType.ToString();
                        switch (str3)
                        {
                            case "System.String":
                                cell2.SetCellValue(str);
                                break;

                            case "System.DateTime":
                                {
                                    DateTime dateValue;
                                    // If parsing fails, dateValue stays DateTime.MinValue, and
                                    // that value is still written. The text comes from ToString,
                                    // so it is read back with the current culture.
                                    DateTime.TryParse(str, out dateValue);
                                    cell2.SetCellValue(dateValue);
                                    // style3 is shared by the DateTime data cells only, and
                                    // carries the yyyy-mm-dd format.
                                    style3.DataFormat = format.GetFormat("yyyy-mm-dd");
                                }
                                break;

                            case "System.Boolean":
                                {
                                    bool boolValue = false;
                                    // A value that doesn't parse, including an empty DBNull
                                    // string, is written as false.
                                    bool.TryParse(str, out boolValue);
                                    cell2.SetCellValue(boolValue);
                                }
                                break;

                            case "System.Int16":
                            // All integer types are parsed as long.
                            case "System.Int32":
                            case "System.Int64":
                            case "System.Byte":
                                {
                                    long intValue = 0;
                                    // A failed parse, for example of an empty DBNull string,
                                    // writes 0.
                                    long.TryParse(str, out intValue);
                                    cell2.SetCellValue(intValue);
                                }
                                break;

                            case "System.Decimal":
                            case "System.Double":
                                {
                                    double doubleValue = 0d;
                                    // A failed parse writes 0.
                                    double.TryParse(str, out doubleValue);
                                    cell2.SetCellValue(doubleValue);
                                }
                                break;

                            case "System.DBNull":
                                cell2.SetCellValue("");
                                break;

                            // Any other column type, such as System.Single, System.Guid or the
                            // unsigned integers, is written as an empty string.
                            default:
                                cell2.SetCellValue("");
                                break;
                        }
                        // Date cells get style3 with its date format, and every other cell gets
                        // the unconfigured style2.
                        cell2.CellStyle = (str3 == "System.DateTime") ? style3 : style2;
                    }
                    num3++;
                }
                num++;
            }
            MemoryStream stream = new MemoryStream();
            // On a write failure the stream is disposed and the exception rethrown, so a caller
            // never receives a half-written stream.
            try
            {
                book.Write(stream);
                stream.Flush();
                stream.Position = 0L;
            }
            catch
            {
                if (stream != null)
                {
                    stream.Dispose();
                }
                throw;
            }
            return stream;
        }
        /// <summary>
        /// Reads an .xls file that follows the layout Export writes. Each sheet with a non-empty
        /// header row builds a new table and replaces the previous one, so the result comes from
        /// the last such sheet, or is null when there is none.
        /// </summary>
        public static DataTable ExcelToDataTable(string fileName)
        {
            DataTable table = null;
            HSSFWorkbook workbook = new HSSFWorkbook(new FileStream(fileName, FileMode.Open, FileAccess.Read));
            int numberOfSheets = workbook.NumberOfSheets;
            for (int i = 0; i < numberOfSheets; i++)
            {
                ISheet sheet = workbook.GetSheetAt(i);
                if (sheet == null)
                {
                    continue;
                }
                // Row 1 is taken as the header row, because row 0 holds the title that Export
                // writes.
                IRow row2 = sheet.GetRow(1);
                if (row2 == null)
                {
                    continue;
                }
                int firstCellNum = row2.FirstCellNum;
                // LastCellNum is one past the last cell index, so headers span firstCellNum up to
                // but not including cellCount.
                int cellCount = row2.LastCellNum;
                if (firstCellNum == cellCount)
                {
                    continue;
                }
                table = new DataTable(sheet.SheetName);
                for (int j = firstCellNum; j < cellCount; j++)
                {
                    // A repeated header, or one named RowGuid, keeps a default column name.
                    string name = Convert.ToString(row2.GetCell(j));
                    table.Columns.Add((name == "RowGuid" || table.Columns.Contains(name)) ? null : name);
                }
                for (int j = firstCellNum; j < cellCount; j++)
                {
                    // Maps known header texts to English names; other names, including default
                    // ones, pass through unchanged.
                    table.Columns[j].ColumnName = ReplaceColumnName(table.Columns[j].ColumnName);
                }
                // RowGuid is appended after the sheet columns, so with firstCellNum 0 it lands at
                // index cellCount and is filled in the loop below.
                table.Columns.Add("RowGuid");
                // Data is read from row 2 through LastRowNum inclusive, and missing rows are
                // skipped without adding a table row.
                for (int num2 = 2; num2 <= sheet.LastRowNum; num2++)
                {
                    if (sheet.GetRow(num2) == null)
                    {
                        continue;
                    }
                    // Adds an empty row first; cells are then set one by one, and skipped cells
                    // stay DBNull.
                    DataRow row = table.Rows.Add(new object[0]);
                    // The bound is inclusive of cellCount so that the last pass fills the RowGuid
                    // column.
                    for (int lastRowNum = firstCellNum; lastRowNum < cellCount + 1; lastRowNum++)
                    {
                        // Column 0 is read as text. The other sheet columns are forced to string
                        // cells and then converted to double, and a non-numeric value keeps its text.
                        if ((lastRowNum != cellCount) && (sheet.GetRow(num2).GetCell(lastRowNum) == null))
                        {
                            continue;
                        }
                        if (lastRowNum == 0)
                        {
                            row[lastRowNum] = sheet.GetRow(num2).GetCell(lastRowNum).StringCellValue;
                        }
                        else if (lastRowNum == cellCount)
                        {
                            row[lastRowNum] = Guid.NewGuid().ToString();
                        }
                        else
                        {
                            // Forcing the cell type to string changes the in-memory cell, which
                            // lets StringCellValue return the text of numeric cells too.
                            sheet.GetRow(num2).GetCell(lastRowNum).SetCellType(CellType.String);
                            string cellText = sheet.GetRow(num2).GetCell(lastRowNum).StringCellValue;
                            // For example, "12.5" is stored as the double 12.5, while "abc" is
                            // kept as the string "abc".
                            row[lastRowNum] = double.TryParse(cellText, out double cellNumber) ? (object)cellNumber : cellText;
                        }
                    }
                }
            }
            return table;
        }
        /// <summary>
        /// Returns six specific header texts as fixed English column names, returns any other name
        /// unchanged and returns null for null.
        /// </summary>
        private static string ReplaceColumnName(object Name)
        {
            if (Name == null)
            {
                return null;
            }
            if ((string)Name == "姓名")
            {
                Name = "FullName";
            }
            else if ((string)Name == "单位地址")
            {
                Name = "Address";
            }
            else if ((string)Name == "单位邮编")
            {
                Name = "Zip";
            }
            else if ((string)Name == "联系人")
            {
                Name = "Contact";
            }
            else if ((string)Name == "联系电话")
            {
                Name = "Phone";
            }
            else if ((string)Name == "电子邮件")
            {
                Name = "EmailAddress";
            }
            return (string)Name;
        }
    }
}
