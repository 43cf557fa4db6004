// Stand-in QingBiao server, run on its own: QingBiaoServer.exe [port] [dataDir] (App.config's Port/DataDir otherwise).
using System;
using System.Configuration;
using System.IO;
using System.Threading;

namespace QingBiaoServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = Convert.ToInt32(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"]);
            string dataDir = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["DataDir"];
            if (!Path.IsPathRooted(dataDir))
                dataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dataDir);
            QBServer server = new QBServer();
            server.Start(port, dataDir);
            Console.WriteLine("QingBiaoServer listening on " + server.Url + " data " + dataDir);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
