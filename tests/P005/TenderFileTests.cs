using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Text;
using System.Windows.Forms;
using TalmeLia.Bizlogic.Common;
using TalmeLia.Bizlogic.Model;
using Xunit;

namespace Tests.P005
{
    [Collection("P005")]
    public class TenderFileTests : IDisposable
    {
        /// <summary>招标/答疑文件：PBZB.xml 压缩后 Base64 放进 contentTag 节点</summary>
        private static string TenderFile(string contentTag, string bookmarks)
        {
            string pbzb = "<XiangMuInfo AreaName=\"3202\" BiaoDuanMC=\"一标段\" BiaoDuanBM=\"BD01\" XiangMuMC=\"教学楼\" ProjectType=\"1\" UseZBTempName=\"房建\">"
                + "<BiaoShu><ZBInfo>" + bookmarks + "</ZBInfo></BiaoShu></XiangMuInfo>";
            MemoryStream zip = new MemoryStream();
            using (ZipOutputStream zos = new ZipOutputStream(zip))
            {
                zos.IsStreamOwner = false;
                zos.PutNextEntry(new ZipEntry("PBZB.xml"));
                byte[] bytes = Encoding.UTF8.GetBytes(pbzb);
                zos.Write(bytes, 0, bytes.Length);
            }
            string path = Path.Combine(P005Env.TempDir(), contentTag + ".xml");
            File.WriteAllText(path, "<File><" + contentTag + ">" + Convert.ToBase64String(zip.ToArray()) + "</" + contentTag + "></File>");
            return path;
        }

        public TenderFileTests()
        {
            P005Env.UseSoftWareList(P005Env.SoftWares);
        }

        public void Dispose()
        {
            // GetZBFileInfo 每次解压到程序目录下 Temp\MyProject\<Guid>，用完留在原处：测试后清掉
            string temp = Path.Combine(Application.StartupPath, "Temp", "MyProject");
            if (Directory.Exists(temp)) Directory.Delete(temp, true);
        }

        [Fact]
        public void Tender_file_gives_project_section_opening_time_and_area()
        {
            string file = TenderFile("ZBFileContent", "<ZBInfoMx BookMarkName=\"开标时间完整\" MarkValue=\"2024-05-20 09:30\" />");

            ZBInfo info = new AnlsZBFile().GetZBFileInfo(file);

            Assert.Equal("教学楼", info.PrjName);
            Assert.Equal("一标段", info.BiaoDuanName);
            Assert.Equal("BD01", info.BiaoDuanNo);
            Assert.Equal("2024-05-20 09:30:00", info.KaiBiaoDate);
            Assert.Equal("3202", info.AreaCode);
            Assert.Equal("无锡", info.AreaName);
            Assert.Null(info.BiaoDuanType);
            Assert.Equal(0, new AnlsZBFile().GetIsDY(file));
        }

        [Fact]
        public void QA_file_opening_time_is_built_from_day_hour_and_minute()
        {
            string file = TenderFile("DYFileContent", "<ZBInfoMx BookMarkName=\"开标时间完整\" MarkValue=\"\" />"
                + "<ZBInfoMx BookMarkName=\"开标时间天\" MarkValue=\"2024-05-20\" /><ZBInfoMx BookMarkName=\"开标时间时\" MarkValue=\"9\" />"
                + "<ZBInfoMx BookMarkName=\"开标时间分\" MarkValue=\"30\" />");

            Assert.Equal("2024-05-20 09:30:00", new AnlsZBFile().GetZBFileInfo(file).KaiBiaoDate);
            Assert.Equal(1, new AnlsZBFile().GetIsDY(file));
        }

        [Fact]
        public void File_without_content_or_time_gives_null_or_no_time()
        {
            string plain = Path.Combine(P005Env.TempDir(), "plain.xml");
            File.WriteAllText(plain, "<File />");
            Assert.Null(new AnlsZBFile().GetZBFileInfo(plain));
            Assert.Equal("0001-01-01 00:00:00", new AnlsZBFile().GetZBFileInfo(TenderFile("ZBFileContent", "")).KaiBiaoDate);
        }
    }
}
