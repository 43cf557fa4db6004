using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace TalmeLia.Bizlogic.SoftUpdate
{
    /// <summary>
    /// 用 Socket 直接发 HTTP 请求（SOAP POST 与带 Range 的 GET），读回响应头后把 Socket 留给调用方读正文
    /// </summary>
    public class SocketTool
    {
        /// <summary>
        /// 包成 SOAP 1.1 报文
        /// </summary>
        public static string CreateSoapWrap(string header, string body)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                + "<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">"
                + "<soap:Header>" + header + "</soap:Header>"
                + "<soap:Body>" + body + "</soap:Body>"
                + "</soap:Envelope>";
        }

        /// <summary>
        /// POST 一个 SOAP 报文，se 返回响应头，href 返回响应的 Location（没有为空）
        /// </summary>
        public static Socket CreateSocketPost(string url, ref string href, ref string se, string soapAction, string soapBody)
        {
            Uri uri = new Uri(url);
            byte[] body = Encoding.UTF8.GetBytes(soapBody);
            string head = "POST " + uri.PathAndQuery + " HTTP/1.1\r\n"
                + "Host: " + uri.Host + ":" + uri.Port + "\r\n"
                + "Content-Type: text/xml; charset=utf-8\r\n"
                + "SOAPAction: \"" + soapAction + "\"\r\n"
                + "Content-Length: " + body.Length + "\r\n"
                + "Connection: close\r\n\r\n";
            Socket socket = Connect(uri);
            socket.Send(Encoding.ASCII.GetBytes(head));
            socket.Send(body);
            se = ReadHead(socket);
            href = GetHeadValue(se, "Location");
            return socket;
        }

        /// <summary>
        /// GET 一个地址，start 大于 0 时从该字节续传
        /// </summary>
        public static Socket CreateSocket(string url, ref string href, ref string se, int start)
        {
            Uri uri = new Uri(url);
            string head = "GET " + uri.PathAndQuery + " HTTP/1.1\r\n"
                + "Host: " + uri.Host + ":" + uri.Port + "\r\n"
                + (start > 0 ? "Range: bytes=" + start + "-\r\n" : "")
                + "Connection: close\r\n\r\n";
            Socket socket = Connect(uri);
            socket.Send(Encoding.ASCII.GetBytes(head));
            se = ReadHead(socket);
            href = GetHeadValue(se, "Location");
            return socket;
        }

        /// <summary>
        /// 响应头里的 Content-Length，没有为 -1
        /// </summary>
        public static int getBodyLenFromHead(string se)
        {
            string value = GetHeadValue(se, "Content-Length");
            return value == "" ? -1 : Convert.ToInt32(value);
        }

        /// <summary>
        /// 读完 SOAP 响应正文，返回结果元素（Body 下第一个元素的第一个子元素）的文本
        /// </summary>
        public static string getSoapBody(string se, Socket socket)
        {
            int len = getBodyLenFromHead(se);
            MemoryStream ms = new MemoryStream();
            using (InnerStream stream = new InnerStream(socket))
            {
                byte[] buffer = new byte[8192];
                int read;
                while ((len < 0 || ms.Length < len) && (read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(Encoding.UTF8.GetString(ms.ToArray()));
            XmlNamespaceManager nsm = new XmlNamespaceManager(doc.NameTable);
            nsm.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
            XmlNode fault = doc.SelectSingleNode("//soap:Body/soap:Fault", nsm);
            if (fault != null)
            {
                throw new Exception(fault.InnerText);
            }
            XmlNode result = doc.SelectSingleNode("//soap:Body/*[1]/*[1]", nsm);
            return result == null ? "" : result.InnerText;
        }

        private static Socket Connect(Uri uri)
        {
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.Connect(uri.Host, uri.Port);
            return socket;
        }

        /// <summary>
        /// 逐字节读到空行为止，正文留在 Socket 里
        /// </summary>
        private static string ReadHead(Socket socket)
        {
            StringBuilder sb = new StringBuilder();
            byte[] one = new byte[1];
            while (socket.Receive(one, 0, 1, SocketFlags.None) == 1)
            {
                sb.Append((char)one[0]);
                if (sb.Length >= 4 && sb.ToString(sb.Length - 4, 4) == "\r\n\r\n")
                {
                    break;
                }
            }
            return sb.ToString();
        }

        private static string GetHeadValue(string se, string name)
        {
            Match m = Regex.Match(se, "^" + name + ":\\s*(.*?)\\r?$", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            return m.Success ? m.Groups[1].Value.Trim() : "";
        }
    }
}
