using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Alvorio.QB.QingBiaoModel;
using ICSharpCode.SharpZipLib.Zip;
using TalmeLia.QingBiao.Bizlogic.QingBiaoBizlogic;
using Xunit;

namespace Tests.P007
{
    /// <summary>清标（新/旧清单检查）：与 002 的测试共用 GlobalQingBiao，同在 P002 集合中依次运行</summary>
    [Collection("P002")]
    public class ListCheckTests
    {
        internal static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "P007", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        internal static string List(params string[] items)
        {
            return "<QingDan><DanWeiGC No=\"01\" Name=\"土建\">" + string.Concat(items) + "</DanWeiGC></QingDan>";
        }

        internal static string Item(string bh, string mc, string dj, string gcl)
        {
            return "<QingDanXiangMu Bh=\"" + bh + "\" Mc=\"" + mc + "\" Dj=\"" + dj + "\" Gcl=\"" + gcl + "\" JjcxId=\"0\"/>";
        }

        /// <summary>zip 包：各条目名与内容成对给出</summary>
        internal static byte[] Zip(params string[] nameAndText)
        {
            MemoryStream ms = new MemoryStream();
            using (ZipOutputStream zip = new ZipOutputStream(ms))
            {
                for (int i = 0; i < nameAndText.Length; i += 2)
                {
                    zip.PutNextEntry(new ZipEntry(nameAndText[i]));
                    byte[] data = Encoding.UTF8.GetBytes(nameAndText[i + 1]);
                    zip.Write(data, 0, data.Length);
                }
            }
            return ms.ToArray();
        }

        [Fact]
        public void NewQBListCheck_DecodesTheFiles_ImportsThem_AndFillsGDateWithControlPrice()
        {
            QingBiaoSettings.Init();
            GlobalQingBiao.gPro.AreaCode = "450100";
            string dir = NewDir();
            // 招标：zlib 压缩（DotZLib 解压）
            string zb = Path.Combine(dir, "zb.qbz");
            using (FileStream fs = File.Create(zb))
            {
                fs.WriteByte(0x78);
                fs.WriteByte(0x9C);
                using (DeflateStream deflate = new DeflateStream(fs, CompressionMode.Compress))
                {
                    byte[] xml = Encoding.UTF8.GetBytes(List(Item("0101", "平整场地", "0", "100"), Item("0102", "挖土方", "0", "50")));
                    deflate.Write(xml, 0, xml.Length);
                }
            }
            // 投标：前后各 256 字节包着的 zip（FileDecode 取出其中的 EflexLabelBar.ocx）
            string tb = Path.Combine(dir, "tb.qbt");
            byte[] zip = Zip("EflexLabelBar.ocx", List(Item("0101", "平整场地", "12", "100"), Item("0102", "挖土方", "0", "50")));
            byte[] padded = new byte[zip.Length + 512];
            Array.Copy(zip, 0, padded, 256, zip.Length);
            File.WriteAllBytes(tb, padded);
            // 控制价：明文清单
            string kzj = Path.Combine(dir, "kzj.xml");
            File.WriteAllText(kzj, List(Item("0101", "平整场地", "10", "100"), Item("0102", "挖土方", "20", "50")));

            NewQBListCheck check = new NewQBListCheck(null, null, null, null, zb, tb, kzj, "450100", "");

            Assert.True(check.StartQingBiao());
            Assert.True(GlobalQingBiao.gPro.IsNewQb);
            Assert.Single(GlobalQingBiao.gDate.listQDTBQingDan);
            Assert.Equal("挖土方", GlobalQingBiao.gDate.listQDTBQingDan[0].Mc);
            // 导入了控制价：投标总价 1200 与控制价 2000 一并读出
            Assert.True(GlobalQingBiao.gPro.IsKzj);
            Assert.Equal("1200", GlobalQingBiao.gDate.listKzjBj_TbZj[0]);
            Assert.Equal("2000", GlobalQingBiao.gDate.listKzjBj_TbZj[1]);
        }

        [Fact]
        public void NewQBListCheck_FailsWhenTheBidCannotBeImported()
        {
            QingBiaoSettings.Init();
            GlobalQingBiao.gPro.AreaCode = "450100";
            string dir = NewDir();
            string zb = Path.Combine(dir, "zb.xml");
            File.WriteAllText(zb, List(Item("0101", "平整场地", "0", "100")));
            // 投标文件不是清单：投标导入失败，之后没有控制价导入也不再清标
            string tb = Path.Combine(dir, "tb.xml");
            File.WriteAllText(tb, "不是清单");

            Assert.False(new NewQBListCheck(null, null, null, null, zb, tb, "", "450100", "").StartQingBiao());
            Assert.Empty(GlobalQingBiao.gDate.listQDTBQingDan);
        }

        [Fact]
        public void OldQBListCheck_OpensTheAreaPlugin_AndStopsAtTheXsdCheck()
        {
            string plugin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QDDLL", "450100", "Alvorio.CloudQB.QDReportPlugin.dll");
            DirectoryInfo root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(root.FullName, "stubs")))
            {
                root = root.Parent;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(plugin));
            File.Copy(Path.Combine(root.FullName, "stubs", "Alvorio.CloudQB.QDReportPlugin", "bin", "Debug", "Alvorio.CloudQB.QDReportPlugin.dll"), plugin, true);
            QingBiaoSettings.Init();
            GlobalQingBiao.gPro.AreaCode = "450100";
            string dir = NewDir();
            string zb = Path.Combine(dir, "zb.xml");
            File.WriteAllText(zb, List(Item("0101", "平整场地", "0", "100")));
            string tb = Path.Combine(dir, "tb.xml");
            File.WriteAllText(tb, List(Item("0101", "平整场地", "12", "100")));
            Alvorio.PingBiao.QingBiao.QingBiaoFactory.QDassembly = null;

            // 插件的XSD检验要用隐藏字符串中的方法名与XSD代码，招标导入在此停下，清标报失败
            Assert.False(new OldQBListCheck(null, null, null, null, zb, tb, "", "", "450100").StartQingBiao());
            Assert.NotNull(Alvorio.PingBiao.QingBiao.QingBiaoFactory.QDassembly);
        }
    }
}
