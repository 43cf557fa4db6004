using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alvorio.QB.QingBiaoBizlogic;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace Tests.P002
{
    [Collection("P002")]
    public class ImportExcelTests
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "P002", Guid.NewGuid().ToString("N"));

        public ImportExcelTests()
        {
            Directory.CreateDirectory(dir);
            GlobalQingBiao.gPro = new QingBiao_Pro { AreaCode = "450100" };
            GlobalQingBiao.gSet = new QingBiao_Set();
            GlobalQingBiao.gDate = new QingBiao_Date();
        }

        private static QingBiao_Set_DQCheckInfoMx Item(string table, string mc, bool visible, string caption)
        {
            QingBiao_Set_DQCheckInfoMx item = new QingBiao_Set_DQCheckInfoMx { Table = table, Mc = mc, Explanation = mc, IsVisibility = visible };
            item["Caption"] = caption;
            return item;
        }

        // 出错时 ImportAll 弹出模态提示框：关掉并记下其文字
        private static List<string> CloseDialogs(Action act)
        {
            List<string> shown = new List<string>();
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    shown.Add(f.Text + "|" + string.Join("|", f.Controls.Cast<Control>().Select(c => c.Text)));
                    f.Close();
                }
            };
            timer.Start();
            try { act(); }
            finally { timer.Stop(); timer.Dispose(); }
            return shown;
        }

        private static string Cell(ISheet sheet, int row, int col)
        {
            return sheet.GetRow(row).GetCell(col).ToString();
        }

        [Fact]
        public void ImportAll_WritesSummaryControlPriceAndWarningSheets()
        {
            GlobalQingBiao.gPro.IsKzj = true;
            QingBiao_Set_DQCheckInfoMx graded = Item("PingBiao_Eval_QingDanAccordCheck", "清单项目一致性检查", true, "评分检查");
            graded.IsChecked = true;
            graded.CheckUserSummary = "已复核";
            // 没有结果数据的检查项不进汇总表
            GlobalQingBiao.gSet.showDQCheckInfo = new List<QingBiao_Set_DQCheckInfoMx> { graded, Item("ztbqb_bsjc", "清单项目未报价", true, "评分检查") };
            QingBiao_Date date = GlobalQingBiao.gDate;
            date.listKzjBj_TbZj = new List<string> { "1000", "900", "0.11" };
            date.listKzjBj_TbDj.Add(new QingBiao_Data_KzjBj_TbDj { Gcmc = "1", Xh = "1", Zmh = "0101", Mc = "平整场地", Dw = "m2", Sl = "100", Dj = "12", Dxje = "1200" });
            date.listKzjBj_RcjDj.Add(new QingBiao_Data_KzjBj_RcjDj { EventType = "开标", FlowStep = "解密", EndTime = "2026-12-01", IsDeduct = "否", DeductScore = "0", IsSegmentUpload = "否", SegmentTime = "", IsDeviationDeduct = "否" });
            date.listKzjBj_CsfHj = new List<string> { "50", "45", "0.11" };
            date.listOriginalWarn.Add(new OriginalWarnEntity { Index = 1, ExpertType = "经济", WarnContent = "投标总价高于控制价" });
            string file = Path.Combine(dir, "result.xls");

            List<string> shown = CloseDialogs(() => new ImportExcel().ImportAll(file, 1));

            Assert.Empty(shown);
            HSSFWorkbook book;
            using (FileStream fs = File.OpenRead(file))
            {
                book = new HSSFWorkbook(fs);
            }
            List<string> names = Enumerable.Range(0, book.NumberOfSheets).Select(i => book.GetSheetName(i)).ToList();
            Assert.Equal(new[] { "汇总表", "投标总价", "投标单价", "日程进行表", "参数设置表", "预警提醒" }, names);
            // 每表第0行为表名、第1行为列名，数据自第2行起
            ISheet summary = book.GetSheet("汇总表");
            Assert.Equal("清单项目一致性检查是否经过复核：是", Cell(summary, 2, 0));
            Assert.Equal("已复核", Cell(summary, 2, 1));
            Assert.Null(summary.GetRow(3));
            Assert.Equal("900", Cell(book.GetSheet("投标总价"), 3, 1));
            Assert.Equal("平整场地", Cell(book.GetSheet("投标单价"), 2, 3));
            Assert.Equal("投标总价高于控制价", Cell(book.GetSheet("预警提醒"), 2, 2));
        }

        [Fact]
        public void ImportAll_WritesZeroForAnUnpricedItemOfTheFilteredUnitPrices()
        {
            GlobalQingBiao.gPro.IsKzj = true;
            GlobalQingBiao.gSet.showDQCheckInfo = new List<QingBiao_Set_DQCheckInfoMx> { Item("ztbqb_bsjc", "清单项目未报价", true, "评分检查") };
            QingBiao_Date date = GlobalQingBiao.gDate;
            date.listKzjBj_TbZj = new List<string> { "1000", "900" };
            date.listKzjBj_CsfHj = new List<string> { "50", "45" };
            // 按条件筛选后的投标单价：未报价的一项单价为空
            date.listKzjBj_TbDjSx = new List<QingBiao_Data_KzjBj_TbDj> { new QingBiao_Data_KzjBj_TbDj { Gcmc = "1", Xh = "1", Zmh = "0102", Mc = "挖土方", Dw = "m3", Sl = "50", Dj = "", Dxje = "0" } };
            string file = Path.Combine(dir, "filtered.xls");

            List<string> shown = CloseDialogs(() => new ImportExcel().ImportAll(file, 1));

            Assert.Empty(shown);
            using (FileStream fs = File.OpenRead(file))
            {
                Assert.Equal("0", Cell(new HSSFWorkbook(fs).GetSheet("投标单价"), 2, 6));
            }
        }

        [Fact]
        public void OutputExcelByFilter_WritesOnlyVisibleCheckItemsToXlsx()
        {
            GlobalQingBiao.gSet.showDQCheckInfo = new List<QingBiao_Set_DQCheckInfoMx>
            {
                Item("qfjc", "取费检查", true, ""),
                Item("jscwjc", "计算错误检查", false, "")
            };
            GlobalQingBiao.gDate.listQuFeiCheck.Add(new QingBiao_Date_QuFeiCheck { Code = "0101", Name = "平整场地", Unit = "m2", Quantity = "100", Price = "12", Total = "1200", Remark = "费率不符" });
            string file = Path.Combine(dir, "filter.xlsx");

            new ImportExcel().OutputExcelByFilter(file, 1);

            XSSFWorkbook book;
            using (FileStream fs = File.OpenRead(file))
            {
                book = new XSSFWorkbook(fs);
            }
            Assert.Equal(1, book.NumberOfSheets);
            ISheet sheet = book.GetSheet("取费检查");
            Assert.Equal("定额/清单编码", Cell(sheet, 0, 0));
            Assert.Equal("0101", Cell(sheet, 1, 0));
            Assert.Equal("费率不符", Cell(sheet, 1, 7));
        }

        [Fact]
        public void ExportQingDanCsXmCheck_StoresEachItemUnderItsOwnUnit()
        {
            string db = Path.Combine(dir, "result.db");
            SQLiteConnection.CreateFile(db);
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + db))
            {
                conn.Open();
                new SQLiteCommand("CREATE TABLE QD_CsXm_QingDan (QingBiao_ProID INTEGER, DanWeiGCNo TEXT, DanWeiGCName TEXT, lb TEXT, xh TEXT, mc TEXT, Unit TEXT)", conn).ExecuteNonQuery();
            }
            GlobalQingBiao.gPro.DBPath = db;
            GlobalQingBiao.QingBiao_ProID = 7;
            GlobalQingBiao.list_MeasureAccords = new Dictionary<string, dynamic>
            {
                { "4-3", new List<QD_CsXm_QingDan>
                    {
                        new QD_CsXm_QingDan { DanWeiGCNo = "DW1", DanWeiGCName = "土建", lb = "1", xh = "1", mc = "脚手架", Unit = "项" },
                        new QD_CsXm_QingDan { DanWeiGCNo = "DW2", DanWeiGCName = "安装", lb = "1", xh = "2", mc = "安全文明施工", Unit = "项" }
                    }
                }
            };
            try
            {
                new ImportExcel().ExportQingDanCsXmCheck();
            }
            finally
            {
                GlobalQingBiao.list_MeasureAccords = null;
                GlobalQingBiao.QingBiao_ProID = 0;
            }

            List<string> rows = new List<string>();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + db))
            {
                conn.Open();
                using (SQLiteDataReader reader = new SQLiteCommand("SELECT QingBiao_ProID, DanWeiGCNo, DanWeiGCName, mc FROM QD_CsXm_QingDan ORDER BY xh", conn).ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(reader[0] + "|" + reader[1] + "|" + reader[2] + "|" + reader[3]);
                    }
                }
            }
            Assert.Equal(new[] { "7|DW1|土建|脚手架", "7|DW2|安装|安全文明施工" }, rows);
        }
    }
}
