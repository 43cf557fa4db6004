using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Dapper;
using TalmeLia.Bizlogic.Common;
using TalmeLia.Bizlogic.MySoftWare;
using TalmeLia.Bizlogic.Project;
using TalmeLia.Bizlogic.SoftUpdate;
using Xunit;

namespace Tests.P005
{
    [Collection("P005")]
    public class ClientServicesTests
    {
        [Fact]
        public void ConnectTB_reads_area_addresses_and_CA_type_from_the_tool_database()
        {
            string db = Path.Combine(P005Env.TempDir(), "ZJOpenGC.db3");
            using (SQLiteConnection c = new SQLiteConnection("Data Source=" + db))
            {
                c.Execute("CREATE TABLE AreaConfig (AreaCode TEXT, ConfigName TEXT, ConfigValue TEXT); CREATE TABLE SysConfig (ConfigName TEXT, ConfigValue TEXT);");
                c.Execute("insert into AreaConfig values ('3201','TBFileUploadIP','http://127.0.0.1:8091/UploadService/'), ('3202','TBFileUploadIP','http://127.0.0.1:9/x')");
            }
            Assert.Equal("http://127.0.0.1:8091/UploadService/", new ConnectTB().GetWebServiceIP(db, "3201", "TBFileUploadIP"));
            Assert.Equal("", new ConnectTB().GetWebServiceIP(db, "3201", "WebServiceIP"));
            Assert.Equal(0, new ConnectTB().GetCAType(db));
            using (SQLiteConnection c = new SQLiteConnection("Data Source=" + db))
            {
                c.Execute("insert into SysConfig values ('CAType','2')");
            }
            Assert.Equal(2, new ConnectTB().GetCAType(db));
        }

        [Fact]
        public void Software_is_found_by_area_and_type_and_tool_version_is_decrypted()
        {
            P005Env.UseSoftWareList(P005Env.SoftWares);
            Assert.Equal("投标工具", SoftWareBiz.GetSoftInfoByCondition("3202", "TB").ConfigName);
            Assert.Null(SoftWareBiz.GetSoftInfoByCondition("3202", "DR"));
            Assert.Equal(2, SoftWareBiz.GetSoftWares().Count);

            string exe = Path.Combine(P005Env.TempDir(), "TBTool.exe");
            File.WriteAllText(exe + ".config", "<configuration><appSettings><add key=\"Version\" value=\"" + new Trip3DES().EncryptString("1.5", "Version") + "\" /></appSettings></configuration>");
            Assert.Equal("1.5", new MySoftWareBiz().getTBToolVersion(exe));
            File.WriteAllText(exe + ".config", "<configuration><appSettings><add key=\"Version\" value=\"2.0.1\" /></appSettings></configuration>");
            Assert.Equal("2.0.1", new MySoftWareBiz().getTBToolVersion(exe));
        }

        [Fact]
        public void Update_package_list_is_read_and_package_resumes_over_a_socket()
        {
            byte[] package = Encoding.ASCII.GetBytes("0123456789ABCDEFGHIJ");
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            HttpListener http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + port + "/Update/");
            http.Start();
            Thread serve = new Thread(() =>
            {
                for (int i = 0; i < 2; i++)
                {
                    HttpListenerContext ctx = http.GetContext();
                    byte[] body;
                    if (ctx.Request.Url.AbsolutePath.EndsWith("GetPackageList"))
                    {
                        body = Encoding.UTF8.GetBytes(ctx.Request.QueryString["Version"] == "1.0"
                            ? "<NewDataSet><Package><rowguid>p1</rowguid><Version>1.1</Version><Size>20</Size><MD5>m</MD5><XiaQu>32</XiaQu><Type>TB</Type></Package></NewDataSet>" : "");
                    }
                    else
                    {
                        int from = Convert.ToInt32(ctx.Request.Headers["Range"].Replace("bytes=", "").TrimEnd('-'));
                        ctx.Response.StatusCode = 206;
                        body = new byte[package.Length - from];
                        Array.Copy(package, from, body, 0, body.Length);
                    }
                    ctx.Response.ContentLength64 = body.Length;
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
            });
            serve.IsBackground = true;
            serve.Start();
            try
            {
                string cfg = Path.Combine(P005Env.TempDir(), "UPconfig.xml");
                File.WriteAllText(cfg, "<UpConfig><AppName>TBTool</AppName><MainUrl>http://127.0.0.1:" + port + "/Update</MainUrl><PackageSize>1</PackageSize><IsUseSocket>true</IsUseSocket></UpConfig>");
                UpConfig.Instance.ConfigPath = cfg;
                UpConfig.Instance.CurrentVersion = "1.0";
                Assert.True(UpConfig.Instance.Init());
                Assert.True(UpConfig.Instance.CheckNetwork());

                DataRow row = new Http().GetPackageList().Rows[0];
                Assert.Equal("1.1", row["Version"]);

                string href = "", se = "";
                Socket socket = SocketTool.CreateSocket(UpConfig.Instance.MainUrl + "/Download/" + row["XiaQu"] + "/" + row["Type"] + "/" + row["rowguid"] + ".file", ref href, ref se, 12);
                Assert.Contains("206", se);
                Assert.Equal(8, SocketTool.getBodyLenFromHead(se));
                using (StreamReader reader = new StreamReader(new InnerStream(socket)))
                {
                    Assert.Equal("CDEFGHIJ", reader.ReadToEnd());
                }
            }
            finally
            {
                http.Close();
            }
            UpConfig.Instance.ConfigPath = Path.Combine(P005Env.TempDir(), "none.xml");
            Assert.False(UpConfig.Instance.Init());
        }
    }
}
