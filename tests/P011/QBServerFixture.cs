using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ICSharpCode.SharpZipLib.Zip;
using QingBiaoServer;
using Xunit;

namespace Tests.P011
{
    /// <summary>清标服务替身（stubs/QingBiaoServer）：进程内启动一次，数据用随程序发布的 QBData\data.json，另放测试用的工具包</summary>
    public class QBServerFixture : IDisposable
    {
        public const string UserGuid = "7d0b5a3e-2c41-4f8e-9a61-3b2f1c9e0001";
        public QBServer Server { get; } = new QBServer();
        private readonly string dataDir = Path.Combine(Path.GetTempPath(), "P011_" + Guid.NewGuid().ToString("N"));

        public QBServerFixture()
        {
            Directory.CreateDirectory(Path.Combine(dataDir, "packages"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QBData", "data.json"), Path.Combine(dataDir, "data.json"));
            MakeZip(Path.Combine(dataDir, "packages", "Alvorio.ZTB.Core.zip"), "P011_ZTBCore/core.txt");
            MakeZip(Path.Combine(dataDir, "packages", "Alvorio.XSDCheckCore.zip"), "P011_XSDCheck/xsd.txt");
            // 服务替身生成时打成的默认地区包
            DirectoryInfo root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(root.FullName, "stubs")))
                root = root.Parent;
            Directory.CreateDirectory(Path.Combine(dataDir, "packages", "area"));
            File.Copy(Path.Combine(root.FullName, "stubs", "QingBiaoServer", "bin", "Debug", "QBData", "packages", "area", "450100.zip"), Path.Combine(dataDir, "packages", "area", "450100.zip"));
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Server.Start(port, dataDir);
            // 007 读 RestUrl，002 读 QBServiceUrl（都在创建服务对象时读取）
            Tests.P005.P005Env.SetAppSetting("RestUrl", Server.Url);
            Tests.P005.P005Env.SetAppSetting("QBServiceUrl", Server.Url);
        }

        private static void MakeZip(string zip, string entry)
        {
            using (ZipOutputStream zs = new ZipOutputStream(File.Create(zip)))
            {
                zs.PutNextEntry(new ZipEntry(entry));
                byte[] text = System.Text.Encoding.UTF8.GetBytes("package " + entry);
                zs.Write(text, 0, text.Length);
            }
        }

        public void Dispose()
        {
            Server.Stop();
            Directory.Delete(dataDir, true);
        }
    }

    /// <summary>共用服务替身、appSettings 与全局对象，不并行</summary>
    [CollectionDefinition("P011", DisableParallelization = true)]
    public class P011Collection : ICollectionFixture<QBServerFixture>
    {
    }
}
