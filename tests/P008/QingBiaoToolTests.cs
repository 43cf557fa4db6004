using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using DSkin.Controls;
using ICSharpCode.SharpZipLib.Zip;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using RenveBex.AnBiaoOptimization.CheckControl;
using TalmeLia.QingBiao.Control.App;
using TalmeLia.QingBiao.Control.Common;
using TalmeLia.QingBiao.Control.Component;
using Xunit;

namespace Tests.P008
{
    /// <summary>
    /// 清标工具（008）：选择文件与清标、检查完成、结果（标书检查、控制价比较）、暗标结果
    /// </summary>
    [Collection("P002")]
    public class QingBiaoToolTests
    {
        private const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "P008", Guid.NewGuid().ToString("N"));

        public QingBiaoToolTests()
        {
            Directory.CreateDirectory(dir);
            QingBiaoSettings.Init();
        }

        /// <summary>运行 act；其间弹出的模态窗体先交给 look，再记下文字后关闭</summary>
        private static List<string> CloseDialogs(Action act, Action<Form> look = null)
        {
            List<string> shown = new List<string>();
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    look?.Invoke(f);
                    shown.Add(f.GetType().Name + ":" + Texts(f));
                    f.Close();
                }
            };
            timer.Start();
            try { act(); }
            finally { timer.Stop(); timer.Dispose(); }
            return shown;
        }

        private static string Texts(System.Windows.Forms.Control c)
        {
            return c.Text + "|" + string.Concat(c.Controls.Cast<System.Windows.Forms.Control>().Select(Texts));
        }

        private static List<string> Click(object target, string handler, Action<Form> look = null)
        {
            MethodInfo m = target.GetType().GetMethod(handler, Flags);
            return CloseDialogs(() => m.Invoke(target, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) }), look);
        }

        private static string List(params string[] items)
        {
            return "<QingDan><DanWeiGC No=\"01\" Name=\"土建\" SuoHao=\"S-0001\" JiQiMa=\"M-AB12\">" + string.Concat(items) + "</DanWeiGC></QingDan>";
        }

        private static string Item(string bh, string mc, string dj)
        {
            return "<QingDanXiangMu Bh=\"" + bh + "\" Mc=\"" + mc + "\" Dj=\"" + dj + "\" Gcl=\"100\" Dw=\"m3\" JjcxId=\"0\"/>";
        }

        [Fact]
        public void ChooseFile_WithoutTenderFile_IsRefused()
        {
            // 提示文字是隐藏字符串，替身给出其编号
            List<string> shown = Click(new QingBiaoChoseFile(), "btnQB_MouseClick");

            Assert.Single(shown);
            Assert.StartsWith("MessageForm:", shown[0]);
            Assert.Contains("{5406}", shown[0]);
        }

        [Fact]
        public void ChooseFile_WithBothFiles_StopsAtTheDongle()
        {
            QingBiaoChoseFile form = new QingBiaoChoseFile();
            form.zbFilePath = Path.Combine(dir, "zb.xml");
            form.tbFilePath = Path.Combine(dir, "tb.xml");
            File.WriteAllText(form.zbFilePath, List(Item("0101", "平整场地", "0")));
            File.WriteAllText(form.tbFilePath, List(Item("0101", "平整场地", "12")));

            // Sense5 替身：无加密锁，读不到单位名称，清标不开始
            List<string> shown = Click(form, "btnQB_MouseClick");

            Assert.Single(shown);
            Assert.Contains("{6134}", shown[0]);
        }

        /// <summary>单位名称之后的清标：MyThread 下载组件后由 QBPrepare 按地区设置选清单检查；挖土方未报价</summary>
        private void RunCheck()
        {
            string zb = Path.Combine(dir, "zb.xml");
            string tb = Path.Combine(dir, "tb.xml");
            File.WriteAllText(zb, List(Item("0101", "平整场地", "0"), Item("0102", "挖土方", "0")));
            File.WriteAllText(tb, List(Item("0101", "平整场地", "12"), Item("0102", "挖土方", "0")));

            Assert.True(new MyThread(tb, zb, "450100", null, null, null, null, null, null, "", "1").ThreadMain());
        }

        [Fact]
        public void Check_BehindTheDongle_RunsTheNewListCheck_AndReportsTheProblems()
        {
            RunCheck();

            // 随附设置中默认地区有新库检查项：用新版清单检查
            Assert.True(GlobalQingBiao.gPro.IsNewQb);
            QingBiaoProcess process = new QingBiaoProcess();
            process.GetQBResult();
            int errCnt = (int)typeof(QingBiaoProcess).GetField("errCnt", Flags).GetValue(process);
            Assert.Equal(1, errCnt);
            QingBiaoChecked done = new QingBiaoChecked(2, errCnt, null);
            typeof(QingBiaoChecked).GetMethod("QingBiaoChecked_Load", Flags).Invoke(done, new object[] { null, null });
            Assert.Equal("校验完成!1个问题需要关注!", ((DSkinLabel)typeof(QingBiaoChecked).GetField("QBCheckedMsg", Flags).GetValue(done)).Text);
            // 复制的锁号与机器码取自投标清单
            Assert.Equal("S-0001", ((System.Windows.Forms.Control)typeof(QingBiaoChecked).GetField("QBJMSNOLblText1", Flags).GetValue(done)).Text);
            Assert.Equal("M-AB12", ((System.Windows.Forms.Control)typeof(QingBiaoChecked).GetField("QBMACLblText1", Flags).GetValue(done)).Text);

            // 结果窗体的标书检查页：检查项与同一问题数
            QBResultBSJCNew page = new QBResultBSJCNew();
            typeof(QBResultBSJCNew).GetMethod("QBResultBSJCNew_Load", Flags).Invoke(page, new object[] { null, null });
            DSkinTreeView tree = (DSkinTreeView)typeof(QBResultBSJC).GetField("BSJCTreeVeiw", Flags).GetValue(page);
            Assert.Contains(tree.Nodes[0].Nodes.Cast<DSkinTreeViewNode>(), n => n.Text == "清单项目未报价(问题数量：1)");
        }

        [Fact]
        public void Export_WritesTheCheckResultThroughImportExcel()
        {
            // 默认地区列出“清单单价未录一览表”（qddjwlylb）：导出按钮把未报价清单写入该表
            RunCheck();
            string file = Path.Combine(dir, "result.xlsx");
            QBResultBSJCNew page = new QBResultBSJCNew();

            // Mono 的保存对话框：在文件名框填入路径后保存
            List<string> shown = CloseDialogs(() => typeof(QBResultBSJCNew).GetMethod("picImport_MouseClick", Flags | BindingFlags.DeclaredOnly)
                .Invoke(page, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) }), f =>
            {
                if (f is Alvorio.CommonUI.Forms.MessageForm) return;
                Find<ComboBox>(f).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                Find<Button>(f).First(b => b.Text == "Save").PerformClick();
            });

            Assert.Contains(shown, s => s.StartsWith("MessageForm:") && s.Contains("导出成功"));
            using (FileStream fs = File.OpenRead(file))
            {
                ISheet sheet = new XSSFWorkbook(fs).GetSheet("Date");
                Assert.Equal(1, sheet.LastRowNum);
                // 编码、名称、工程量、计量单位、合价
                Assert.Equal(new[] { "0102", "挖土方", "0", "01", "100", "m3", "0" }, sheet.GetRow(1).Cells.Select(c => c.ToString()));
            }
        }

        private static IEnumerable<T> Find<T>(System.Windows.Forms.Control c) where T : System.Windows.Forms.Control
        {
            return c.Controls.Cast<System.Windows.Forms.Control>().SelectMany(k => (k is T ? new[] { (T)k } : new T[0]).Concat(Find<T>(k)));
        }

        [Fact]
        public void Result_FromTheCheckedDialog_ShowsTheBidDocumentCheck()
        {
            // QingBiaoChecked 的详情按钮以 From_Label 打开结果窗体：显示标书检查页（InitStyle 原先不处理它，面板为空）
            QingBiaoResult form = new QingBiaoResult(MyEnum.FromPage.From_Label, null, 2);

            typeof(QingBiaoResult).GetMethod("InitStyle", Flags).Invoke(form, new object[] { MyEnum.FromPage.From_Label });

            DSkinPanel panel = (DSkinPanel)typeof(QingBiaoResult).GetField("QBResultUnderPel", Flags).GetValue(form);
            Assert.IsType<QBResultBSJCNew>(Assert.Single(panel.Controls.Cast<System.Windows.Forms.Control>()));
        }

        [Fact]
        public void KzjResult_ShowsTheTotals_AndSearchFiltersTheBidPrices()
        {
            GlobalQingBiao.gDate.listKzjBj_TbZj = new List<string> { "1200", "2000" };
            GlobalQingBiao.gDate.listKzjBj_TbDj = new List<QingBiao_Data_KzjBj_TbDj>
            {
                new QingBiao_Data_KzjBj_TbDj { QingDanName = "平整场地", ShowUnitPercent = "0.2000" },
                new QingBiao_Data_KzjBj_TbDj { QingDanName = "挖土方", ShowUnitPercent = "-1.0000" }
            };
            QingBiaoKzjResultControl control = new QingBiaoKzjResultControl { Dock = DockStyle.Fill };
            Form host = new Form();
            host.Controls.Add(control);
            host.Show();
            try
            {
                Assert.Equal("1200.00", ((DSkinLabel)typeof(QingBiaoKzjResultControl).GetField("TBBJZJValueLbl", Flags).GetValue(control)).Text);
                Assert.Equal("2000.0000", ((DSkinLabel)typeof(QingBiaoKzjResultControl).GetField("KZJZJValueLbl", Flags).GetValue(control)).Text);
                // 有数据时只留汇总页（InitPage 在 foreach 中移除各页）
                DSkinTabControl tabs = (DSkinTabControl)typeof(QingBiaoKzjResultControl).GetField("KZJBJAllTabCtr", Flags).GetValue(control);
                Assert.Same(typeof(QingBiaoKzjResultControl).GetField("KZJBJHDTabPage", Flags).GetValue(control), Assert.Single(tabs.TabPages.Cast<TabPage>()));
                // 两个筛选下拉框各有其选项
                Assert.Equal(2, ((DSkinComboBox)typeof(QingBiaoKzjResultControl).GetField("combCompareType", Flags).GetValue(control)).Items.Count);
                Assert.Equal(3, ((DSkinComboBox)typeof(QingBiaoKzjResultControl).GetField("combSelectType", Flags).GetValue(control)).Items.Count);

                // 下浮率大于 0.1 的投标单价
                control.treeNodeName = "投标报价";
                ((DSkinTextBox)typeof(QingBiaoKzjResultControl).GetField("xflTextBox", Flags).GetValue(control)).Text = "0.1";
                typeof(QingBiaoKzjResultControl).GetMethod("DJGridXFLCompare", Flags).Invoke(control, new object[] { "大于" });
                DSkinGridList grid = (DSkinGridList)typeof(QingBiaoKzjResultControl).GetField("kzjBjTbDjGridList", Flags).GetValue(control);
                Assert.Equal(new[] { "平整场地" }, ((IEnumerable<QingBiao_Data_KzjBj_TbDj>)grid.DataSource).Select(x => x.QingDanName));
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void BidDocumentCheck_AnonymousBidPage_EmbedsTheCheckResult()
        {
            // 上下文的键是隐藏字符串，替身只给编号：按编号填入，从这一步之后开始
            string anBiao = Path.Combine(dir, "anbiao");
            Directory.CreateDirectory(anBiao);
            File.WriteAllText(Path.Combine(anBiao, "{306}"), "技术标");
            ProjectContext.Current = new ProjectContext();
            ProjectContext.Current.BidSection.Fields["{170}"] = "BD001";
            ProjectContext.Current.Project.CheckType = "{236}";
            ProjectContext.Current.Paths["{244}"] = anBiao;
            QBResultBSJCNew page = new QBResultBSJCNew();
            // 暗标检查模块按 BaseDirectory + "AnBiao" 加载（009 的生成目录里有这份，测试目录里补上）
            string module = AppDomain.CurrentDomain.BaseDirectory + "AnBiao";
            if (!File.Exists(module))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AnBiao.dll"), module);

            typeof(QBResultBSJCNew).GetMethod("ChangeABYHResult", Flags).Invoke(page, new object[] { null, null });

            DSkinPanel panel = (DSkinPanel)typeof(QBResultBSJCNew).GetField("panelABYH", Flags).GetValue(page);
            checkResult result = Assert.IsType<checkResult>(Assert.Single(panel.Controls.Cast<System.Windows.Forms.Control>()));
            Assert.Single(result.anBiaoFilePath);
        }
    }
}
