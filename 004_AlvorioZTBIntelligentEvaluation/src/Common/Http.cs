using System.IO;
using System.Net;
using System.Text;

namespace Alvorio.ZTBIntelligentEvaluation.Common
{
    /// <summary>
    /// HTTP 请求
    /// </summary>
    internal class Http
    {
        /// <summary>
        /// POST 文本内容（UTF-8），返回应答正文；服务返回错误状态时也返回其正文
        /// </summary>
        public string Post(string url, string body, string contentType)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = contentType;
            byte[] data = Encoding.UTF8.GetBytes(body);
            request.ContentLength = data.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
