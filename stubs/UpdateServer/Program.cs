// Stand-in for the online update server (the client's software list and the update packages) that
// 006's OnLineUpdatePage / UpdateControl and 005's TalmeLia.Bizlogic.SoftUpdate.Http call. It serves a
// folder on 127.0.0.1 (port and folder from App.config, or from the command line: root [port]):
//   GET /SoftWareList                      softwares.json (the SoftWareListUrl setting points here)
//   GET /GetPackageList?AppName=&Version=  packages.xml rows of AppName newer than Version, as DataSet XML,
//                                          with Size and MD5 (base64) computed from each package file
//   GET /Download/{XiaQu}/{Type}/{rowguid}.file   the package, honouring "Range: bytes=N-" (resume)
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Xml;

namespace UpdateServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string root = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Root"];
            if (!Path.IsPathRooted(root))
                root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, root);
            string port = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["Port"];
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("UpdateServer listening on http://127.0.0.1:" + port + "/ serving " + root);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try
                {
                    Handle(ctx, root);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    ctx.Response.StatusCode = 500;
                }
                finally
                {
                    try { ctx.Response.Close(); } catch { }
                }
            }
        }

        private static void Handle(HttpListenerContext ctx, string root)
        {
            string path = ctx.Request.Url.AbsolutePath;
            HttpListenerResponse resp = ctx.Response;
            Console.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery + " " + ctx.Request.Headers["Range"]);
            if (path == "/SoftWareList")
            {
                WriteBytes(resp, File.ReadAllBytes(Path.Combine(root, "softwares.json")), "application/json; charset=utf-8");
            }
            else if (path == "/GetPackageList")
            {
                DataTable dt = PackageList(root, ctx.Request.QueryString["AppName"], ctx.Request.QueryString["Version"]);
                DataSet ds = new DataSet("Packages");
                ds.Tables.Add(dt);
                StringWriter sw = new StringWriter();
                ds.WriteXml(sw);
                WriteBytes(resp, System.Text.Encoding.UTF8.GetBytes(sw.ToString()), "text/xml; charset=utf-8");
            }
            else if (path.StartsWith("/Download/"))
            {
                string[] parts = path.Substring("/Download/".Length).Split('/');
                if (parts.Length != 3 || Array.Exists(parts, p => p.Length == 0 || p == ".." || p == "."))
                {
                    resp.StatusCode = 404;
                    return;
                }
                string file = Path.Combine(root, parts[0], parts[1], parts[2]);
                if (!File.Exists(file))
                {
                    resp.StatusCode = 404;
                    return;
                }
                byte[] all = File.ReadAllBytes(file);
                long start = 0;
                string range = ctx.Request.Headers["Range"];
                if (!string.IsNullOrEmpty(range) && range.StartsWith("bytes="))
                {
                    start = long.Parse(range.Substring(6).Split('-')[0]);
                    resp.StatusCode = 206;
                    resp.AddHeader("Content-Range", "bytes " + start + "-" + (all.Length - 1) + "/" + all.Length);
                }
                byte[] part = new byte[all.Length - start];
                Array.Copy(all, start, part, 0, part.Length);
                WriteBytes(resp, part, "application/octet-stream");
            }
            else
            {
                resp.StatusCode = 404;
            }
        }

        /// <summary>
        /// packages.xml: &lt;Packages&gt;&lt;Package AppName Version XiaQu Type rowguid /&gt;...；只列出比 version 新的包
        /// </summary>
        private static DataTable PackageList(string root, string appName, string version)
        {
            DataTable dt = new DataTable("Package");
            foreach (string col in new[] { "rowguid", "Version", "Size", "MD5", "XiaQu", "Type" })
                dt.Columns.Add(col);
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(root, "packages.xml"));
            Version current = string.IsNullOrEmpty(version) ? new Version(0, 0) : new Version(version);
            foreach (XmlElement p in doc.DocumentElement.SelectNodes("Package"))
            {
                if (p.GetAttribute("AppName") != appName || new Version(p.GetAttribute("Version")) <= current)
                    continue;
                string file = Path.Combine(root, p.GetAttribute("XiaQu"), p.GetAttribute("Type"), p.GetAttribute("rowguid") + ".file");
                byte[] data = File.ReadAllBytes(file);
                dt.Rows.Add(p.GetAttribute("rowguid"), p.GetAttribute("Version"), data.Length.ToString(),
                    Convert.ToBase64String(MD5.Create().ComputeHash(data)), p.GetAttribute("XiaQu"), p.GetAttribute("Type"));
            }
            return dt;
        }

        private static void WriteBytes(HttpListenerResponse resp, byte[] data, string contentType)
        {
            resp.ContentType = contentType;
            resp.ContentLength64 = data.Length;
            resp.OutputStream.Write(data, 0, data.Length);
        }
    }
}
