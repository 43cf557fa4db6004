// Stand-in for the bid-file upload web service (a server that can't be had here), bound to 127.0.0.1.
// It answers the SOAP calls of TalmeLia.Bizlogic.Project.WebService: hands out an RSA public key, takes the
// DES-encrypted file in MD5-checked chunks (resumable: it reports how many bytes it holds), and on
// ReceiveArchive (.asmx path: key/IV as DIME attachments Key.xml, IV.xml) or ReceiveArchive2_MultiBD (key/IV as
// arguments) decrypts the key/IV with its private key, decrypts the file and checks its SHA1. The whole file is then
// at {DataDir}/{ZBFileGuid}.file or {DataDir}/{ZBFileGuid}_{BiaoDuanNo}.file. A call without ZBFileGuid answers a
// SOAP fault "System.Exception: 未找到对应的标段信息！".
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;

namespace BidUploadServer
{
    public class UploadServer : IDisposable
    {
        private const string Ns = "http://alvorio.example/";
        private readonly HttpListener listener = new HttpListener();
        private readonly RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024);
        private readonly object fileLock = new object();
        private Thread thread;

        /// <summary>收到的文件存放目录</summary>
        public string DataDir { get; private set; }

        /// <summary>服务地址，如 http://127.0.0.1:8091/UploadService/</summary>
        public string Url { get; private set; }

        public UploadServer(int port, string dataDir)
        {
            DataDir = dataDir;
            Directory.CreateDirectory(dataDir);
            Url = "http://127.0.0.1:" + port + "/UploadService/";
            listener.Prefixes.Add(Url);
        }

        public void Start()
        {
            listener.Start();
            thread = new Thread(Loop);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Dispose()
        {
            try { listener.Stop(); listener.Close(); } catch { }
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch { return; }
                try { Handle(ctx); }
                catch (Exception ex)
                {
                    try { Reply(ctx, 500, Fault(ex.Message)); } catch { }
                }
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            Dictionary<string, byte[]> attachments = new Dictionary<string, byte[]>();
            Stream envelope = ctx.Request.InputStream;
            if ((ctx.Request.ContentType ?? "").StartsWith("application/dime"))
            {
                envelope = new MemoryStream(ReadDime(ctx.Request.InputStream, attachments));
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(envelope);
            XmlNamespaceManager nsm = new XmlNamespaceManager(doc.NameTable);
            nsm.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
            XmlElement call = (XmlElement)doc.SelectSingleNode("/soap:Envelope/soap:Body/*[1]", nsm);
            Dictionary<string, string> args = new Dictionary<string, string>();
            foreach (XmlNode node in call.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element) args[node.LocalName] = node.InnerText;
            }
            string result = Call(call.LocalName, args, attachments);
            Reply(ctx, 200, "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" "
                + "xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body>"
                + "<" + call.LocalName + "Response xmlns=\"" + Ns + "\"><" + call.LocalName + "Result>" + SecurityElement.Escape(result)
                + "</" + call.LocalName + "Result></" + call.LocalName + "Response></soap:Body></soap:Envelope>");
        }

        private string Call(string method, Dictionary<string, string> a, Dictionary<string, byte[]> attachments)
        {
            switch (method)
            {
                case "DownloadPublicKey":
                    return "<Root><Status>Success</Status>" + rsa.ToXmlString(false) + "</Root>";
                case "DecryptKeyIV":
                    return Convert.ToBase64String(rsa.Decrypt(Convert.FromBase64String(a["encryptValue"]), false));
                case "GetUploadedBytesPosition":
                    return Position(Key(a, false)).ToString();
                case "GetUploadedBytesPosition_MultiBD":
                    return Position(Key(a, true)).ToString();
                case "UploadStepBytes2":
                    return Step(Key(a, false), a) ? "true" : "false";
                case "UploadStepBytes2_MultiBD":
                    return Step(Key(a, true), a) ? "true" : "false";
                case "ReceiveArchive":
                    // 此接口的密钥和向量在 DIME 附件 Key.xml、IV.xml 里
                    if (!attachments.ContainsKey("Key.xml") || !attachments.ContainsKey("IV.xml")) return Result(false, "未收到密钥附件");
                    return Receive(Key(a, false), a["Hash"], Convert.ToBase64String(attachments["Key.xml"]), Convert.ToBase64String(attachments["IV.xml"]));
                case "ReceiveArchive2_MultiBD":
                    return Receive(Key(a, true), a["Hash"], a["Key"], a["IV"]);
                default:
                    throw new Exception("未知方法：" + method);
            }
        }

        /// <summary>读 DIME 消息：返回第一条记录（SOAP 报文），其余记录按 ID 放进 attachments</summary>
        private static byte[] ReadDime(Stream input, Dictionary<string, byte[]> attachments)
        {
            MemoryStream all = new MemoryStream();
            input.CopyTo(all);
            byte[] b = all.ToArray();
            int pos = 0;
            byte[] envelope = null;
            while (pos + 12 <= b.Length)
            {
                int optLen = (b[pos + 2] << 8) | b[pos + 3], idLen = (b[pos + 4] << 8) | b[pos + 5], typeLen = (b[pos + 6] << 8) | b[pos + 7];
                int dataLen = (b[pos + 8] << 24) | (b[pos + 9] << 16) | (b[pos + 10] << 8) | b[pos + 11];
                bool last = (b[pos] & 0x02) != 0;
                pos += 12 + Pad(optLen);
                string id = Encoding.UTF8.GetString(b, pos, idLen);
                pos += Pad(idLen) + Pad(typeLen);
                byte[] data = new byte[dataLen];
                Array.Copy(b, pos, data, 0, dataLen);
                pos += Pad(dataLen);
                if (envelope == null) envelope = data; else attachments[id] = data;
                if (last) break;
            }
            return envelope;
        }

        private static int Pad(int len)
        {
            return (len + 3) / 4 * 4;
        }

        private static string Key(Dictionary<string, string> a, bool multiBD)
        {
            if (string.IsNullOrEmpty(a["ZBFileGuid"])) throw new Exception("未找到对应的标段信息！");
            string key = a["ZBFileGuid"] + (multiBD ? "_" + a["BiaoDuanNo"] : "");
            foreach (char c in Path.GetInvalidFileNameChars()) key = key.Replace(c, '_');
            return key;
        }

        private long Position(string key)
        {
            string part = Path.Combine(DataDir, key + ".part");
            return File.Exists(part) ? new FileInfo(part).Length : 0;
        }

        private bool Step(string key, Dictionary<string, string> a)
        {
            byte[] buffer = Convert.FromBase64String(a["buffer"]);
            long offset = Convert.ToInt64(a["offset"]);
            if (Convert.ToBase64String(MD5.Create().ComputeHash(buffer)) != a["MD5Check"]) return false;
            lock (fileLock)
            {
                using (FileStream fs = new FileStream(Path.Combine(DataDir, key + ".part"), FileMode.OpenOrCreate, FileAccess.Write))
                {
                    if (offset > fs.Length) return false;
                    fs.Position = offset;
                    fs.Write(buffer, 0, buffer.Length);
                }
            }
            return true;
        }

        private string Receive(string key, string hash, string encKey, string encIV)
        {
            string part = Path.Combine(DataDir, key + ".part");
            if (!File.Exists(part)) return Result(false, "未收到文件");
            DES des = new DESCryptoServiceProvider();
            des.Key = rsa.Decrypt(Convert.FromBase64String(encKey), false);
            des.IV = rsa.Decrypt(Convert.FromBase64String(encIV), false);
            string file = Path.Combine(DataDir, key + ".file");
            using (FileStream fi = File.OpenRead(part))
            using (CryptoStream cs = new CryptoStream(fi, des.CreateDecryptor(), CryptoStreamMode.Read))
            using (FileStream fo = File.Create(file))
            {
                cs.CopyTo(fo);
            }
            string sha1;
            using (FileStream fs = File.OpenRead(file))
            {
                sha1 = BitConverter.ToString(SHA1.Create().ComputeHash(fs)).Replace("-", "");
            }
            File.Delete(part);
            if (!string.Equals(sha1, hash, StringComparison.OrdinalIgnoreCase))
            {
                File.Delete(file);
                return Result(false, "文件校验失败");
            }
            return Result(true, "上传成功");
        }

        private static string Result(bool ok, string description)
        {
            return "<Root><Status>" + (ok ? "Success" : "Error") + "</Status><Description>" + description + "</Description></Root>";
        }

        private static string Fault(string message)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault>"
                + "<faultcode>soap:Server</faultcode><faultstring>System.Exception: " + SecurityElement.Escape(message) + "</faultstring></soap:Fault></soap:Body></soap:Envelope>";
        }

        private static void Reply(HttpListenerContext ctx, int status, string xml)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(xml);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.OutputStream.Close();
        }
    }
}
