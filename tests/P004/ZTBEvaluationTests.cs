using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Alvorio.ZTBIntelligentEvaluation;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Tests.P004
{
    /// <summary>
    /// 智能评标会话：建会话（工作目录、评标库、标段与投标人）、导入招标/投标/标段文件、取各项结果。
    /// 程序目录即测试程序目录（资质文件的路径按程序目录记录）。
    /// </summary>
    public class ZTBEvaluationTests : IDisposable
    {
        // 资质文件按去掉程序目录的路径记录，读取时接回程序目录：程序目录以分隔符结尾
        private readonly string app = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + "/";
        private readonly string user = Guid.NewGuid().ToString();
        private readonly string work = Path.Combine(Path.GetTempPath(), "P004_" + Guid.NewGuid().ToString("N"));

        public ZTBEvaluationTests()
        {
            Directory.CreateDirectory(work);
        }

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            foreach (string dir in new[] { work, Path.Combine(app, user), Path.Combine(app, "Files", user), Path.Combine(app, "cachefiles", user), Path.Combine(app, "..", "ZTBIntelligentEvaluation") })
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
        }

        private ZTBIntelEvalHelper NewSession()
        {
            return new ZTBIntelEvalHelper(user, "甲建设公司", "127.0.0.1", "合肥", "Linux", "1.0", "00-11-22-33-44-55", "110000", app);
        }

        [Fact]
        public void Session_setup_creates_folder_database_section_and_bidder()
        {
            ZTBIntelEvalHelper helper = NewSession();
            ZTBIntelligentEvaluationGlobalCache cache = ZTBIntelligentEvaluationGlobalCache.Instance;
            Assert.True(File.Exists(cache.DBSourceFilePath));
            Assert.True(Directory.Exists(Path.Combine(app, user, cache.BiaoDuanGuid)));
            PingBiao_BiaoDuan bd = PingBiao_BiaoDuan.QueryOne(helper.DBOptBase, "", new DBCmdParameter("BiaoDuanGuid", cache.BiaoDuanGuid));
            Assert.Equal("甲建设公司_" + cache.BiaoDuanGuid, bd.BiaoDuanName);
            PingBiao_KaiBiaoTouBiao tb = PingBiao_KaiBiaoTouBiao.QueryOne(helper.DBOptBase, "", new DBCmdParameter("BiaoDuanGuid", cache.BiaoDuanGuid));
            Assert.Equal(user, tb.DanWeiGuid);
            Assert.Equal("甲建设公司", tb.DanWeiName);
        }

        [Fact]
        public void ExecValuation_imports_tender_and_bid_files()
        {
            ZTBIntelEvalHelper helper = NewSession();
            Import(helper);
            string bdGuid = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid;

            // 招标文件：评审目录两项、经济文件一份、标段名称等取自 Record 附件
            Assert.Equal(2, helper.DBOptBase.ExecuteDataView("SELECT * FROM PingBiao_ZB_TechFile WHERE BIAODUAN_GUID = @g", new DBCmdParameter("g", bdGuid)).Count);
            Assert.Single(PingBiao_ZB_EcoFile.QueryList(helper.DBOptBase, "", new DBCmdParameter("BiaoDuanGuid", bdGuid)));
            PingBiao_BiaoDuan bd = PingBiao_BiaoDuan.QueryOne(helper.DBOptBase, "", new DBCmdParameter("BiaoDuanGuid", bdGuid));
            Assert.Equal("一标段", bd.BiaoDuanName);
            Assert.Equal("测试道路工程", bd.ProjectName);

            // 投标文件：文件头写入开标投标记录，资质文件一份
            Assert.Equal("投标工具", helper.DBOptBase.ExecuteDataView("SELECT SoftWare FROM PingBiao_KaiBiaoTouBiao")[0][0]);
            PingBiao_TB_TechFile file = PingBiao_TB_TechFile.QueryOne(helper.DBOptBase, "", new DBCmdParameter("BiaoDuanGuid", bdGuid));
            Assert.EndsWith("pixel/zz.pdf", file.FilePath.Replace('\\', '/'));

        }

        [Fact]
        public void Results_come_from_the_imported_files()
        {
            ZTBIntelEvalHelper helper = NewSession();
            Import(helper);
            OcrServer.OcrStandIn ocr = new OcrServer.OcrStandIn();
            ocr.Start(FreePort());
            Tests.P005.P005Env.SetAppSetting("OcrUrl", ocr.Url + "rest/2.0/ocr/v1/general_basic");
            try
            {
                BidFeatureEntity feature = helper.ZTBFileIntelEvalModel.GetBidFeatureInfo()[0];
                Assert.Equal("甲建设公司", feature.DanWeiName);
                Assert.Equal("一标段", feature.BiaoDuanName);
                Assert.Equal("某招标代理", feature.DaiLiName);

                // 投标文件有“资质证书”，缺“业绩证明”
                OriginalWarnEntity warn = Assert.Single(helper.ZTBFileIntelEvalModel.GetOriginalInfo());
                Assert.Equal("商务标", warn.ExpertType);
                Assert.Equal("投标文件缺少：业绩证明", warn.WarnContent);

                // 资质 PDF 逐页成图送识别；替身服务识别不出文字，没有日期即按已过期记
                QualificationInfoEntity zizhi = Assert.Single(helper.ZTBFileIntelEvalModel.GetZiZhiExpDate());
                Assert.Equal("0001-01-01", zizhi.ZiZhiExpDate);
                Assert.True(zizhi.IfOutDate);
            }
            finally
            {
                ocr.Stop();
            }
        }

        [Fact]
        public void Manager_credit_and_scoring_results_are_limited_to_the_section()
        {
            ZTBIntelEvalHelper helper = NewSession();
            Import(helper);
            string bdGuid = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid;
            // 开标记录中的项目经理、信用平台下载的不良行为、评分点：导入之外的数据
            PingBiao_KaiBiaoTouBiao tb = PingBiao_KaiBiaoTouBiao.QueryOne(helper.DBOptBase, "", new DBCmdParameter("BiaoDuanGuid", bdGuid));
            tb.XiangMuJL = "李四";
            tb.Update(helper.DBOptBase);
            helper.DBOptBase.ExecuteNonQuery("INSERT INTO Credit_BadBehavior (CompanyName, Behavior, Result, PubDate) VALUES ('甲建设公司', '串通投标', '通报批评', '2024-05-01'), ('乙公司', '转包', '罚款', '2024-06-01')");
            new PingBiao_PFD { RowGuid = "f2", BiaoDuanGuid = bdGuid, XH = "2", PFDName = "施工方案", PFDType = 2, D1Min = 1, D1Max = 10 }.Insert(helper.DBOptBase);
            new PingBiao_PFD { RowGuid = "f1", BiaoDuanGuid = bdGuid, XH = "1", PFDName = "投标报价" }.Insert(helper.DBOptBase);
            new PingBiao_PFD { RowGuid = "f3", BiaoDuanGuid = "other", XH = "1", PFDName = "他段" }.Insert(helper.DBOptBase);

            PMProjectEntity pm = Assert.Single(helper.ZTBFileIntelEvalModel.GetPMProjects());
            Assert.Equal("李四", pm.Name);
            Assert.Equal("测试道路工程", pm.ProjectName);
            BadBehaviorEntity bad = Assert.Single(helper.ZTBFileIntelEvalModel.GetCompanyBadBehavior());
            Assert.Equal("串通投标", bad.Behavior);
            List<PFDEntity> pfds = helper.ZTBFileIntelEvalModel.GetScoreAndBidInfo();
            Assert.Equal(2, pfds.Count);
            Assert.Equal("投标报价", pfds[0].PFDName);
            Assert.Equal(new object[] { "施工方案", 2, 1m, 10m }, new object[] { pfds[1].PFDName, pfds[1].PFDType, pfds[1].D1Min, pfds[1].D1Max });
        }

        /// <summary>
        /// 按导入代码读取的格式做出招标、投标文件并导入
        /// </summary>
        private void Import(ZTBIntelEvalHelper helper)
        {
            // 招标文件：Root/Content 为 zip（Data.xml 与其 Record 附件）的 Base64
            string data = "<ZbPackage><IsAllSellAPart>1</IsAllSellAPart><ZbPackHead><FileItems><FileItem><Attachments><Attachment Type=\"Record\" Path=\"Data\\Record.xml\" /></Attachments></FileItem></FileItems></ZbPackHead>"
                + "<EcoZbFile /><TechZbFile>"
                + "<PbData><FLMC>技术标</FLMC><ZBXMMC>资质证书</ZBXMMC><ZBXMNR>有效的资质证书</ZBXMNR><SortNo>1</SortNo></PbData>"
                + "<PbData><FLMC>商务标</FLMC><ZBXMMC>业绩证明</ZBXMMC><ZBXMNR>近三年类似业绩</ZBXMNR><SortNo>2</SortNo></PbData></TechZbFile></ZbPackage>";
            string record = "<ZbSection><BidSectionBaseInfo BidSectionName=\"一标段\" ProjectClaim=\"张工\" ProjectNumber=\"XM-001\" ProjectName=\"测试道路工程\" AgencyName=\"某招标代理\" /></ZbSection>";
            string zb = Path.Combine(work, "zb.zbid");
            File.WriteAllText(zb, "<Root><Content>" + Convert.ToBase64String(Zip("Data.xml", data, "Record.xml", record)) + "</Content></Root>");

            // 投标文件：zip，含技术部分 UT_TechEcoZB.xml（文件头与各文件）与标书目录下的资质 PDF
            string tech = "<RETECHZB><CID>cid-001</CID><EmcbName>投标工具</EmcbName><EmcbVer>2.1</EmcbVer><Signature>sig</Signature>"
                + "<Item><FileID>f1</FileID><FileType>.pixel</FileType><FileContent>zz.pdf</FileContent><Path>资格审查/资质证书</Path><Status>1</Status></Item></RETECHZB>";
            string tb = Path.Combine(work, "tb.tb");
            File.WriteAllBytes(tb, Zip("UT_TechEcoZB.xml", tech, "ZTBFile.tb/pixel/zz.pdf", Pdf()));

            // 标段文件（可选）：其“文件内容”按块读取（XmlTextReader.ReadValueChunk），Mono 的 XmlTextReader 不支持，此处不给
            helper.ZTBFileIntelEvalModel.ExecValuation(zb, tb, Path.Combine(work, "none.bdid"));
        }

        private static byte[] Zip(params object[] nameAndContent)
        {
            MemoryStream ms = new MemoryStream();
            using (ZipOutputStream zs = new ZipOutputStream(ms))
            {
                for (int i = 0; i < nameAndContent.Length; i += 2)
                {
                    zs.PutNextEntry(new ZipEntry((string)nameAndContent[i]));
                    byte[] bytes = nameAndContent[i + 1] as byte[] ?? Encoding.UTF8.GetBytes((string)nameAndContent[i + 1]);
                    zs.Write(bytes, 0, bytes.Length);
                }
            }
            return ms.ToArray();
        }

        /// <summary>一页 72×72 的空白 PDF</summary>
        private static byte[] Pdf()
        {
            string[] objs = { "<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>", "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 72 72] >>" };
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            StringBuilder xref = new StringBuilder("xref\n0 4\n0000000000 65535 f \n");
            for (int i = 0; i < objs.Length; i++)
            {
                xref.Append(pdf.Length.ToString("D10") + " 00000 n \n");
                pdf.Append((i + 1) + " 0 obj\n" + objs[i] + "\nendobj\n");
            }
            int start = pdf.Length;
            pdf.Append(xref).Append("trailer\n<< /Size 4 /Root 1 0 R >>\nstartxref\n" + start + "\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        private static int FreePort()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            return port;
        }
    }
}
