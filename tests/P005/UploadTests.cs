using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using BidUploadServer;
using TalmeLia.Bizlogic.Common;
using TalmeLia.Bizlogic.Entity;
using TalmeLia.Bizlogic.Project;
using Xunit;

namespace Tests.P005
{
    [Collection("P005")]
    public class UploadTests
    {
        private static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>一份投标文件：GetXmlFileInfo 读的节点，外加 300KB 内容（多于一个 100KB 分块）</summary>
        private static string BidFile(string dir, string zbGuid)
        {
            string path = Path.Combine(dir, "tb.xml");
            string filler = new string('A', 300 * 1024);
            File.WriteAllText(path, "<TBFile><UseZBFileGuid>" + zbGuid + "</UseZBFileGuid><UnitName>某建设公司</UnitName><UserIdentifier>CA0001</UserIdentifier>"
                + "<BiaoDuanName>一标段</BiaoDuanName><BiaoDuanNo>BD01</BiaoDuanNo><Content>" + filler + "</Content></TBFile>");
            return path;
        }

        [Fact]
        public void Bid_file_is_uploaded_in_chunks_and_arrives_whole()
        {
            string dir = P005Env.TempDir();
            using (UploadServer server = new UploadServer(FreePort(), Path.Combine(dir, "server")))
            {
                server.Start();
                string file = BidFile(dir, "ZB-0001");
                FileUploader.UpFileInnerInfo info = FileUploader.GetXmlFileInfo(file);
                MyProject prj = new MyProject { ProjectType = "1", IsZiShen = 0, IsDaYi = 0 };

                string result = new FileUploader().UploadFile(prj, info, server.Url, FileSecurity.HashFile(file), 100);

                Assert.Contains("Success", result);
                Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(server.DataDir, "ZB-0001_BD01.file")));
            }
        }

        [Fact]
        public void Asmx_upload_sends_key_and_IV_as_DIME_attachments()
        {
            string dir = P005Env.TempDir();
            using (UploadServer server = new UploadServer(FreePort(), Path.Combine(dir, "server")))
            {
                server.Start();
                string file = BidFile(dir, "ZB-0002");
                string result = new FileUploader().UploadFile(new MyProject { ProjectType = "4" }, FileUploader.GetXmlFileInfo(file),
                    server.Url + "TBUpload.asmx", FileSecurity.HashFile(file), 100);

                Assert.Contains("Success", result);
                Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(server.DataDir, "ZB-0002.file")));
            }
        }

        [Fact]
        public void Server_fault_comes_back_as_its_message()
        {
            string dir = P005Env.TempDir();
            using (UploadServer server = new UploadServer(FreePort(), Path.Combine(dir, "server")))
            {
                server.Start();
                string file = BidFile(dir, "");
                string result = new FileUploader().UploadFile(new MyProject(), FileUploader.GetXmlFileInfo(file), server.Url, FileSecurity.HashFile(file), 100);
                Assert.Equal("未找到对应的标段信息！", result.Trim());
            }
        }

        [Fact]
        public void ProInfo_codes_project_type_own_work_and_QA()
        {
            Assert.Equal("020102", FileUploader.ProInfoGet(new MyProject { ProjectType = "4", IsZiShen = 1, IsDaYi = 1 }));
            Assert.Equal("010201", FileUploader.ProInfoGet(new MyProject { ProjectType = "1", IsZiShen = 0, IsDaYi = 0 }));
        }
    }
}
