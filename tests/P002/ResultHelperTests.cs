using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using Alvorio.ZTBIntelligentEvaluation.DataBase;
using NPOI.HSSF.UserModel;
using Xunit;

namespace Tests.P002
{
    [Collection("P002")]
    public class ResultHelperTests
    {
        [Fact]
        public void NewQingBiaoDataHelper_ReadsUnpricedItemsTotalsAndUnits()
        {
            QingBiaoSettings.Init();
            GlobalQingBiao.gPro.AreaCode = "450100";
            QingBiaoCommonHelper.GetShowQBCheckPoint("450100");
            string db = Path.Combine(Path.GetTempPath(), "P002", Guid.NewGuid().ToString("N") + ".db3");
            Directory.CreateDirectory(Path.GetDirectoryName(db));
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + db))
            {
                conn.Open();
                SQLiteCommand cmd = conn.CreateCommand();
                cmd.CommandText = "CREATE TABLE QD_TB_QingDan (JJCX_ID TEXT, Mc TEXT, BiaoDuanGuid TEXT, Bh TEXT, DanWeiGuid TEXT, DanWeiGCName TEXT, DanWeiGCNo TEXT, Xmtz TEXT, Rgf DECIMAL, Jxf DECIMAL, Clf DECIMAL, Glf DECIMAL, Dj DECIMAL, Gcl DECIMAL, Dw TEXT, SuoHao TEXT, JiQiMa TEXT);" +
                    "INSERT INTO QD_TB_QingDan VALUES ('0','平整场地','','0101','','土建','01','',1,1,1,1,10,100,'m2','S-01','M-01');" +
                    "INSERT INTO QD_TB_QingDan VALUES ('0','挖土方','','0102','','土建','01','',0,0,0,0,0,50,'m3','S-01','M-01');" +
                    "INSERT INTO QD_TB_QingDan VALUES ('0','平整场地','','0101','BD001','土建','01','',1,1,1,1,8,100,'m2','','');";
                cmd.ExecuteNonQuery();
            }
            DBOperateBase dbo = new DBOperateBase("Data Source=" + db, ProviderType.Sqlite);

            NewQingBiaoDataHelper.GetQingBiaoDate(dbo, true);
            NewQingBiaoDataHelper.BiddingFeature(dbo);

            // 未报价的清单项（投标人、单价为0）
            Assert.Single(GlobalQingBiao.gDate.listQDTBQingDan);
            Assert.Equal("0102", GlobalQingBiao.gDate.listQDTBQingDan[0].Bh);
            // 投标总价 1000、控制价 800、偏差 0.25
            Assert.Equal(new[] { "1000", "800", "0.25" }, GlobalQingBiao.gDate.listKzjBj_TbZj.ToArray());
            Assert.Equal("0.2500", GlobalQingBiao.gDate.listKzjBj_TbDj.Find(x => x.QingDanNO == "0101").ShowUnitPercent);
            Assert.Equal("1000", GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbzj);
            Assert.Equal("土建", GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage[0].Dwgc);
        }

        [Fact]
        public void ExportToExcel_WritesOneSheetPerTableWithHeaderAndRows()
        {
            DataSet ds = new DataSet();
            DataTable t = ds.Tables.Add("清单");
            t.Columns.Add("编码", typeof(string));
            t.Columns.Add("单价", typeof(decimal));
            t.Rows.Add("0101", 10.5m);
            string file = Path.Combine(Path.GetTempPath(), "P002", Guid.NewGuid().ToString("N") + ".xls");
            Directory.CreateDirectory(Path.GetDirectoryName(file));

            ExportToExcel.Export(ds, file);

            using (FileStream fs = File.OpenRead(file))
            {
                HSSFWorkbook book = new HSSFWorkbook(fs);
                var sheet = book.GetSheet("清单");
                Assert.Equal("清单", sheet.GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal("单价", sheet.GetRow(1).GetCell(1).StringCellValue);
                Assert.Equal("0101", sheet.GetRow(2).GetCell(0).StringCellValue);
                Assert.Equal(10.5, sheet.GetRow(2).GetCell(1).NumericCellValue);
            }
        }

        [Fact]
        public void ExportToExcel_StreamReadsBack_AndExcelToDataTableMapsHeadersAndSkipsBlanks()
        {
            DataSet ds = new DataSet();
            DataTable t = ds.Tables.Add("联系人");
            t.Columns.Add("姓名");
            t.Columns.Add("单位邮编");
            t.Rows.Add("张三", "530000");

            HSSFWorkbook book = new HSSFWorkbook(ExportToExcel.Export(ds));
            // 第3行空着，第4行只填了姓名
            book.GetSheet("联系人").CreateRow(4).CreateCell(0).SetCellValue("李四");
            // 第5行的邮编是文字
            NPOI.SS.UserModel.IRow wang = book.GetSheet("联系人").CreateRow(5);
            wang.CreateCell(0).SetCellValue("王五");
            wang.CreateCell(1).SetCellValue("待定");
            string file = Path.Combine(Path.GetTempPath(), "P002", Guid.NewGuid().ToString("N") + ".xls");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (FileStream fs = File.Create(file))
            {
                book.Write(fs);
            }

            DataTable read = ExportToExcel.ExcelToDataTable(file);

            Assert.Equal(3, read.Rows.Count);
            Assert.Equal("张三", read.Rows[0]["FullName"]);
            Assert.Equal("530000", read.Rows[0]["Zip"]);
            Assert.Equal("李四", read.Rows[1]["FullName"]);
            Assert.Equal(DBNull.Value, read.Rows[1]["Zip"]);
            Assert.Equal("待定", read.Rows[2]["Zip"]);
        }
    }
}
