using System;
using System.Data.SQLite;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Text;
using Alvorio.QB.AnBiaoBizlogic;
using Alvorio.QB.QingBiaoHelper;
using AlvorioSplitZTBFile;
using Xunit;

namespace Tests.P002
{
    [Collection("P002")]
    public class BidFileTests
    {
        private static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "P002", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void SeparateTB_SplitsXmlBidFile_AndUnitAndSectionAreRead()
        {
            string dir = NewDir();
            string tbFile = Path.Combine(dir, "bid.tbid");
            File.WriteAllText(tbFile, "<BidFile Ver=\"1\"><Title><投标文件><基本信息 编标软件版本号=\"BD-02\"><投标单位 投标单位标记=\"甲公司\"/></基本信息></投标文件></Title><FileContent>正文</FileContent></BidFile>");
            string zbFile = Path.Combine(dir, "zb.xml");
            File.WriteAllText(zbFile, "<招标文件>\n  <标段编号>BD-01★BD-02★</标段编号>\n</招标文件>");

            dynamic result = new QBFileDecompressHelper().SeparateTB(tbFile, Path.Combine(dir, "out"));

            Assert.Equal(tbFile, (string)result.decompressFile);
            string title = File.ReadAllText((string)result.tempTxtFile);
            Assert.Contains("投标单位标记=\"甲公司\"", title);
            Assert.Contains("正文", File.ReadAllText((string)result.htmlFile));
            // 单位名称与标段编号取自分解出的投标信息
            string tbInfo = Path.Combine(dir, "tbinfo.xml");
            File.WriteAllText(tbInfo, "<投标文件><基本信息 编标软件版本号=\"BD-02\"><投标单位 投标单位标记=\"甲公司\"/></基本信息></投标文件>");
            Common common = new Common();
            Assert.Equal("甲公司", common.GetTBDW(tbInfo));
            Assert.True(common.CompareBDBH(zbFile, tbInfo));
            // 不缩进的招标文件里，标段编号紧跟在父元素之后
            File.WriteAllText(zbFile, "<招标文件><标段编号>BD-01★BD-02★</标段编号></招标文件>");
            Assert.True(common.CompareBDBH(zbFile, tbInfo));
        }

        [Fact]
        public void GetShowErrorInfo_ReturnsShownErrorsWithTheirType()
        {
            string db = Path.Combine(NewDir(), "check.db");
            using (SQLiteConnection conn = new SQLiteConnection("data source=" + db))
            {
                conn.Open();
                SQLiteCommand cmd = conn.CreateCommand();
                cmd.CommandText = "CREATE TABLE js_checkpoint_error (cpCode TEXT, erroInfo TEXT, cptarget TEXT, cptype TEXT, cplevel INTEGER, cpShowCode TEXT);" +
                    "INSERT INTO js_checkpoint_error VALUES ('C1', '出现单位名称', 'p1', '暗标', 2, 'S1');" +
                    "INSERT INTO js_checkpoint_error VALUES ('C2', '页眉不符', 'p2', '格式', 1, '');";
                cmd.ExecuteNonQuery();
            }

            DBOperate dbOperate = new DBOperate(db);

            var shown = dbOperate.GetShowErrorInfo();
            Assert.Single(shown);
            Assert.Equal("暗标", shown[0].CheckPointType);
            Assert.Equal("p2", dbOperate.GetErrorInfo("格式")[0].cptarget);
        }

        [Fact]
        public void ZBFileInfo_GetEcoXml_KeepsTheEconomicPartOfTheTenderFile()
        {
            string dir = NewDir();
            byte[] zip;
            using (MemoryStream ms = new MemoryStream())
            {
                using (ZipOutputStream zos = new ZipOutputStream(ms))
                {
                    zos.IsStreamOwner = false;
                    zos.PutNextEntry(new ZipEntry("Data.xml"));
                    byte[] data = Encoding.UTF8.GetBytes("<ZbPackage><EcoZbFile>清单</EcoZbFile><TechZbFile>技术</TechZbFile></ZbPackage>");
                    zos.Write(data, 0, data.Length);
                }
                zip = ms.ToArray();
            }
            string zbFile = Path.Combine(dir, "tender.zbid");
            File.WriteAllText(zbFile, "<Root><Content>" + Convert.ToBase64String(zip) + "</Content></Root>");

            ZBFileInfo info = new ZBFileInfo();
            info.tmpPath = Path.Combine(dir, "tmp");
            DirectoryOpi.Exists(info.tmpPath, true);
            string eco = File.ReadAllText(info.GetEcoXml(zbFile));

            Assert.Contains("<EcoZbFile>清单</EcoZbFile>", eco);
            Assert.DoesNotContain("TechZbFile", eco);
        }
    }
}
