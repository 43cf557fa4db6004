using System;
using System.Data;
using System.Drawing;
using System.IO;
using Alvorio.QB.QingBiaoModel;
using DSkin.Controls;
using DSkin.Forms;
using TalmeLia.QingBiao.Bizlogic.QingBiaoCommon;
using TalmeLia.QingBiao.Bizlogic.QingBiaoHelperr;
using TalmeLia.QingBiao.Bizlogic.QingBiaoModel;
using Xunit;

namespace Tests.P007
{
    [Collection("P002")]
    public class HelperTests
    {
        [Fact]
        public void SeparateTB_SplitsAnXmlBidIntoEconomicAndTechnicalParts()
        {
            string tb = Path.Combine(ListCheckTests.NewDir(), "tb.xml");
            File.WriteAllText(tb, "<XiangMuInfo XiangMuMc=\"综合楼\"><BiaoShu><Zhang>施工方案</Zhang></BiaoShu><JingJiBiao><QingDan>报价</QingDan></JingJiBiao></XiangMuInfo>");

            dynamic result = QBCommonHelper.SeparateTB(tb);

            Assert.Equal(tb, (string)result.tbInfoFilePath);
            string eco = File.ReadAllText((string)result.EcoPath);
            string tech = File.ReadAllText((string)result.TechPath);
            Assert.Contains("XiangMuMc=\"综合楼\"", eco);
            Assert.Contains("报价", eco);
            Assert.DoesNotContain("施工方案", eco);
            Assert.Contains("施工方案", tech);
            Assert.DoesNotContain("报价", tech);
        }

        [Fact]
        public void SeparateTB_UnpacksAZippedBid()
        {
            string tb = Path.Combine(ListCheckTests.NewDir(), "tb.zip");
            File.WriteAllBytes(tb, ListCheckTests.Zip("TB.xml", "<XiangMuInfo/>", "JingJibiao/Echo.xml", "<JingJiBiao/>"));

            dynamic result = QBCommonHelper.SeparateTB(tb);

            Assert.Equal("<XiangMuInfo/>", File.ReadAllText((string)result.TechPath));
            Assert.Equal("<JingJiBiao/>", File.ReadAllText((string)result.EcoPath));
        }

        [Fact]
        public void ResultColumns_BindTheNewAndOldResultListsOfGDate()
        {
            QingBiaoSettings.Init();
            DSkinGridList grid = new DSkinGridList();
            grid.Width = 1000;

            QBItemResult newResult = QBCommonHelper.GetNewQBListColumn("PingBiao_Eval_QingDanAccordCheck", Color.Gray, grid);
            QBItemResult oldResult = QBCommonHelper.GetOldQBListColumn("PingBiao_Eval_QingDanAccordCheck", Color.Gray, grid);

            Assert.Same(GlobalQingBiao.gDate.DicQDDataErrors["PingBiao_Eval_QingDanAccordCheck"], newResult.dataSource);
            Assert.Same(GlobalQingBiao.gDate.listQingDanAccordCheck, oldResult.dataSource);
            Assert.Equal("Bh", newResult.listColumn[2].DataPropertyName);
            Assert.Equal("QingDanNO", oldResult.listColumn[2].DataPropertyName);
            Assert.Equal(150, newResult.listColumn[2].Width);
            Assert.Equal(99, newResult.listColumn[6].Width);
        }

        [Fact]
        public void SeparateBDFile_TakesTheControlPriceListOutOfTheKzjFile()
        {
            string dir = ListCheckTests.NewDir();
            string gxtbZip = Convert.ToBase64String(ListCheckTests.Zip("kzj.gxtb", "<QingDan/>"));
            string bdXml = "<XiangMuInfo><BiaoShu><KongZhiJia><OtherFile Xh=\"1\" TenderName=\"说明.doc\" TenderLx=\"2\">AAAA</OtherFile>" +
                "<EconFile Xh=\"2\" TenderName=\"kzj.gxtb\" TenderLx=\"1\">" + gxtbZip + "</EconFile></KongZhiJia></BiaoShu></XiangMuInfo>";
            string kzjFile = Path.Combine(dir, "kzj.kzj");
            File.WriteAllText(kzjFile, "<KZJ><BDFileContent>" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(bdXml)) + "</BDFileContent></KZJ>");

            string qd = new KzjOperate().SeparateBDFile(kzjFile);

            Assert.EndsWith("kzj.gxtb", qd);
            Assert.Equal("<QingDan/>", File.ReadAllText(qd));
        }

        [Fact]
        public void ExportToExcel_WritesTheTablesAndReadsThemBack()
        {
            DataTable table = new DataTable("报价分析");
            table.Columns.Add("单位", typeof(string));
            table.Columns.Add("下浮率", typeof(decimal));
            table.Columns.Add("投标价", typeof(double));
            table.Columns.Add("备注", typeof(string));
            table.Rows.Add("甲公司", 3.5m, 1200d, "");
            table.Rows.Add("乙公司", 4m, 980.5d, "低于成本");
            DataSet ds = new DataSet();
            ds.Tables.Add(table);
            string file = Path.Combine(ListCheckTests.NewDir(), "out.xls");

            ExportToExcel.Export(ds, file);
            DataTable back = ExportToExcel.ExcelToDataTable(file);

            Assert.Equal("报价分析", back.TableName);
            Assert.Equal(2, back.Rows.Count);
            Assert.Equal("乙公司", back.Rows[1]["DanWeiName"]);
            Assert.Equal("4", back.Rows[1]["XiaFuLv"]);
            Assert.Equal("980.5", back.Rows[1]["TouBiaoPrice"]);
            // 文字和空白单元格原样读回
            Assert.Equal("", back.Rows[0]["JiZhunZhi"]);
            Assert.Equal("低于成本", back.Rows[1]["JiZhunZhi"]);
            Assert.False(string.IsNullOrEmpty(back.Rows[1]["DanWeiGuid"].ToString()));
        }

        [Fact]
        public void DSkinFormControlShow_ShowsProgressAndHidesTheFinishedForm()
        {
            DSkinProgressBar bar = new DSkinProgressBar();
            DSkinLabel msg = new DSkinLabel();
            DSkinLabel percent = new DSkinLabel();
            DSkinForm form = new DSkinForm();
            form.Show();
            DSkinFormControlShow show = new DSkinFormControlShow();

            show.SetProgressBar(bar, msg, percent, 40, "导入投标文件");
            show.SetFormShow(form, 1);

            Assert.Equal(40, bar.Value);
            Assert.Equal("导入投标文件", msg.Text);
            Assert.Equal("40%", percent.Text);
            Assert.False(form.Visible);
            form.Dispose();
        }
    }
}
