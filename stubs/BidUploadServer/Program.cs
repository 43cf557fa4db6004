// Stand-in upload server, run on its own: BidUploadServer.exe [port] (port and folder from App.config otherwise).
using System;
using System.Configuration;
using System.Threading;

namespace BidUploadServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = Convert.ToInt32(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"]);
            UploadServer server = new UploadServer(port, ConfigurationManager.AppSettings["DataDir"]);
            server.Start();
            Console.WriteLine("BidUploadServer " + server.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
