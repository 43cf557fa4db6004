// Stand-in OCR server, run on its own: OcrServer.exe [port] (App.config's Port otherwise).
using System;
using System.Configuration;
using System.Threading;

namespace OcrServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = Convert.ToInt32(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"]);
            OcrStandIn server = new OcrStandIn();
            server.Start(port);
            Console.WriteLine("OcrServer listening on " + server.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
