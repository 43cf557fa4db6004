using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Alvorio.QB.AnBiaoBizlogic;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using DSkin.Controls;
using ICSharpCode.SharpZipLib.Zip;
using RenveBex.AnBiaoOptimization;
using RenveBex.AnBiaoOptimization.Bizlogic;
using RenveBex.AnBiaoOptimization.CheckControl;
using Xunit;

namespace Tests.P009
{
    /// <summary>
    /// 暗标检查工具（009）：选择文件检查、错误明细、导出、升级、008 嵌入的检查结果
    /// </summary>
    [Collection("P002")]
    public class AnBiaoToolTests
    {
        private const string Format = "DWXX|单位信息|技术标中不得出现投标单位名称|{单位名称}\nRYXX|人员信息|技术标中不得出现人员姓名|张三";
        private readonly string dir = Path.Combine(Path.GetTempPath(), "P009", Guid.NewGuid().ToString("N"));

        public AnBiaoToolTests()
        {
            Directory.CreateDirectory(dir);
            QingBiaoSettings.Init();
            // 暗标检查模块按 BaseDirectory + "AnBiao" 加载（009 的生成目录里有这份，测试目录里补上）
            string module = AppDomain.CurrentDomain.BaseDirectory + "AnBiao";
            if (!File.Exists(module))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AnBiao.dll"), module);
            // 地区格式化文件在 Application.StartupPath\AnBiaoFormat\<地区>\format.txt（测试时为测试宿主目录）
            string format = Path.Combine(Application.StartupPath, "AnBiaoFormat", "450100");
            Directory.CreateDirectory(format);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AnBiaoFormat", "450100", "format.txt"), Path.Combine(format, "format.txt"), true);
        }

        /// <summary>招标文件：Root/Content 为压缩包（Data.xml 与 format.txt）的 Base64</summary>
        private string TenderFile()
        {
            MemoryStream ms = new MemoryStream();
            using (ZipOutputStream zos = new ZipOutputStream(ms))
            {
                zos.IsStreamOwner = false;
                foreach (var e in new[] { new[] { "Data.xml", "<招标文件>\n  <标段编号>BD001</标段编号>\n</招标文件>" }, new[] { "format.txt", Format } })
                {
                    zos.PutNextEntry(new ZipEntry(e[0]));
                    byte[] data = Encoding.UTF8.GetBytes(e[1]);
                    zos.Write(data, 0, data.Length);
                }
            }
            string file = Path.Combine(dir, "tender.zbid");
            File.WriteAllText(file, "<Root><Content>" + Convert.ToBase64String(ms.ToArray()) + "</Content></Root>");
            return file;
        }

        /// <summary>
        /// 运行 act；其间弹出的窗体（act 之外的）记下其中文字后关闭
        /// </summary>
        private static List<string> CloseDialogs(Action act)
        {
            List<string> shown = new List<string>();
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    shown.Add(f.GetType().Name + ":" + Texts(f));
                    f.Close();
                }
            };
            timer.Start();
            try { act(); }
            finally { timer.Stop(); timer.Dispose(); }
            return shown;
        }

        private static string Texts(Control c)
        {
            string s = c.Text + "|";
            if (c is ListBox lb)
                s += string.Join("|", lb.Items.Cast<object>()) + "|";
            return s + string.Concat(c.Controls.Cast<Control>().Select(Texts));
        }

        private static List<string> ClickCheck(frmChooseFile form, string zbFile, string[] techFiles)
        {
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            if (zbFile != null)
                ((Label)typeof(frmChooseFile).GetField("txtZBFilePath", flags).GetValue(form)).Text = zbFile;
            if (techFiles != null)
            {
                form.selectFiles = techFiles;
                ((Label)typeof(frmChooseFile).GetField("txtTechFilePath", flags).GetValue(form)).Text = string.Join(";", techFiles);
            }
            MethodInfo click = typeof(frmChooseFile).GetMethod("btnCheck_MouseClick", flags);
            return CloseDialogs(() => click.Invoke(form, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) }));
        }

        private string CheckDb()
        {
            // 暗标检查库：程序目录\app\年\月\日\<最新目录>\log（Common.GetNewDBPath）
            string db = Path.Combine(Application.StartupPath, "app", DateTime.Now.Year.ToString(), DateTime.Now.Month.ToString(), DateTime.Now.Day.ToString(), "AnBiao");
            Directory.CreateDirectory(db);
            return Path.Combine(db, "log");
        }

        [Fact]
        public void Check_WithoutTenderFile_IsRefused()
        {
            List<string> shown = ClickCheck(new frmChooseFile(), null, null);

            Assert.Single(shown);
            Assert.Contains("请先选择招标文件！", shown[0]);
        }

        [Fact]
        public void Check_PackagedBid_StopsAtTheDongle()
        {
            string bid = Path.Combine(dir, "bid.zbid");
            File.WriteAllText(bid, "<BidFile/>");

            List<string> shown = ClickCheck(new frmChooseFile(), TenderFile(), new[] { bid });

            // Sense5 替身：无加密锁，读不到单位名称
            Assert.Single(shown);
            Assert.Contains("读取单位信息失败", shown[0]);
        }

        [Fact]
        public void Check_TechnicalBid_SplitsTenderAndShowsCheckPoints()
        {
            string tech = Path.Combine(dir, "技术标.txt");
            File.WriteAllText(tech, "本工程由甲建设公司负责施工组织设计。");
            // 加密锁之后：读出的单位名称交给 gPro.DWName（格式化文件里的 {单位名称}）
            GlobalQingBiao.gPro.DWName = "甲建设公司";

            List<string> shown = ClickCheck(new frmChooseFile(), TenderFile(), new[] { tech });

            // 格式化文件取自招标文件，检查结果窗体列出各检查点
            Assert.Single(shown);
            Assert.StartsWith("checkResult:", shown[0]);
            Assert.Contains("单位信息    未通过", shown[0]);
            Assert.Contains("人员信息    通过", shown[0]);
        }

        [Fact]
        public void PackagedBid_UnitAndSectionComeFromTheSeparatedTitle()
        {
            string bid = Path.Combine(dir, "bid.zbid");
            using (ZipOutputStream zos = new ZipOutputStream(File.Create(bid)))
            {
                zos.PutNextEntry(new ZipEntry("Title.xml"));
                byte[] data = Encoding.UTF8.GetBytes("<投标文件><基本信息 编标软件版本号=\"BD001\"><投标单位 投标单位标记=\"甲建设公司\"/></基本信息></投标文件>");
                zos.Write(data, 0, data.Length);
                zos.PutNextEntry(new ZipEntry("AnBiao/技术标.txt"));
            }

            // frmChooseFile 在加密锁之后：tbInfo.tempTxtFile 取单位，与分解出的招标 Data.xml 比标段，同目录下 AnBiao 为技术标内容
            string zbXml = new AlvorioSplitZTBFile.ZBFileInfo { tmpPath = Path.Combine(dir, "Temp") }.SeparateZBFile(TenderFile());
            dynamic tbInfo = new QBFileDecompressHelper().SeparateTB(bid, Path.Combine(dir, "TempTB"));
            Common common = new Common();

            Assert.Equal("甲建设公司", common.GetTBDW(tbInfo.tempTxtFile));
            Assert.True(common.CompareBDBH(zbXml, tbInfo.tempTxtFile));
            Assert.True(Directory.Exists(Path.GetDirectoryName((string)tbInfo.tempTxtFile) + "\\AnBiao"));
        }

        [Fact]
        public void CheckView_ShowsTheErrorsOfItsType()
        {
            using (SQLiteConnection conn = new SQLiteConnection("data source=" + CheckDb()))
            {
                conn.Open();
                new SQLiteCommand("DROP TABLE IF EXISTS js_checkpoint_error; CREATE TABLE js_checkpoint_error (cpCode TEXT, erroInfo TEXT, cptarget TEXT, cptype TEXT, cplevel INTEGER, cpShowCode TEXT);" +
                    "INSERT INTO js_checkpoint_error VALUES ('DWXX', '出现“甲建设公司”', '技术标.doc', 'DWXX', 1, 'DWXX');" +
                    "INSERT INTO js_checkpoint_error VALUES ('DWXX', '出现“甲公司”', '附件.doc', 'DWXX', 2, 'DWXX');" +
                    "INSERT INTO js_checkpoint_error VALUES ('RYXX', '出现“张三”', '技术标.doc', 'RYXX', 1, 'RYXX');", conn).ExecuteNonQuery();
            }

            frmCheckView view = new frmCheckView("DWXX", "单位信息", "不得出现单位名称");
            view.Show();
            DSkinGridList grid = (DSkinGridList)typeof(frmCheckView).GetField("gridErrorList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            view.Close();

            // 按级别倒序；模块、文件题名、问题描述取自 cpCode、cptarget、erroInfo
            Assert.Equal(2, grid.Rows.Count);
            Assert.Equal(new object[] { "DWXX", "附件.doc", "出现“甲公司”" }, new[] { 1, 4, 5 }.Select(i => grid.Rows[0].Cells[i].Value));
            Assert.Equal("单位信息", view.Text);
        }

        [Fact]
        public void Export_WritesTheResultsToExcel()
        {
            DataTable table = new DataTable("检查结果");
            table.Columns.Add("检查点");
            table.Columns.Add("问题描述");
            table.Rows.Add("单位信息", "出现“甲建设公司”");
            DataSet ds = new DataSet();
            ds.Tables.Add(table);
            string file = Path.Combine(dir, "结果.xls");

            // 写出后用 explorer.exe 定位文件：本机没有 explorer.exe，只提示一次
            List<string> shown = CloseDialogs(() => new ImportExcel().ImportAll(file, ds));

            NPOI.SS.UserModel.ISheet sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(File.OpenRead(file)).GetSheet("检查结果");
            Assert.Equal("出现“甲建设公司”", sheet.GetRow(sheet.LastRowNum).GetCell(1).StringCellValue);
            Assert.Single(shown);
        }

        [Fact]
        public void SoftUpdate_WithoutTheUpdater_StartsNothing()
        {
            Form main = new Form();

            // 网络不通时直接返回，不提示；能 ping 通外网时程序目录里没有 UpData.exe，提示一次（“程序升级组件不存在”）；都不启动升级程序
            List<string> shown = CloseDialogs(() => new UpdateThread().SoftUpdate(true, main));

            if (SysManage.NetWorkStatus())
                Assert.StartsWith("MessageBoxForm:", Assert.Single(shown));
            else
                Assert.Empty(shown);
        }

        [Fact]
        public void CheckResult_EmbeddedIn008_ListsPointsAndResetsColumns()
        {
            string formatFile = Path.Combine(dir, "format.txt");
            File.WriteAllText(formatFile, Format);
            string tech = Path.Combine(dir, "技术标.txt");
            File.WriteAllText(tech, "项目负责人：张三");
            GlobalQingBiao.gPro.AnBiaoFormatPath = formatFile;

            checkResult result = new checkResult();
            result.TopLevel = false;
            result.anBiaoFilePath = new[] { tech };
            result.getABResult("BD001");

            ListBox list = (ListBox)typeof(checkResult).GetField("lbCheckList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(result);
            List<CheckPoint> points = list.Items.Cast<CheckPoint>().ToList();
            Assert.Equal(new[] { false, true }, points.Select(p => p.HasError));
            points[1].Width = 400;
            points[1].ResetColumn();
            Assert.Equal(400, points[1].Controls.Sum(c => c.Width));
            Assert.Equal(100, points[1].Controls[1].Left);
        }
    }
}
