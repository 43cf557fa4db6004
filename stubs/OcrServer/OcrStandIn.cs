// Stand-in for the web OCR service (POST .../rest/2.0/ocr/v1/general_basic), which can't be had here; bound to
// 127.0.0.1. It takes the JSON body {"image": Base64, "access_token": ...} that 004's QualificationExpDate sends
// and answers in the service's format. There is no recognition engine: a decodable image is answered with an
// empty word list {"log_id":n,"words_result_num":0,"words_result":[]}, anything else with the service's error
// {"error_code":216201,"error_msg":"image format error"}; a request without an image gets error 216101.
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace OcrServer
{
    public class OcrStandIn
    {
        private HttpListener listener;
        private long logId;

        /// <summary>服务地址，如 http://127.0.0.1:8095/</summary>
        public string Url { get; private set; }

        public void Start(int port)
        {
            Url = "http://127.0.0.1:" + port + "/";
            listener = new HttpListener();
            listener.Prefixes.Add(Url);
            listener.Start();
            Thread thread = new Thread(Loop);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Stop();
            listener.Close();
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                byte[] answer = Encoding.UTF8.GetBytes(Answer(body));
                context.Response.ContentType = "application/json;charset=utf-8";
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        public string Answer(string body)
        {
            string image;
            try
            {
                image = (string)JObject.Parse(body)["image"];
            }
            catch (JsonException)
            {
                image = null;
            }
            if (string.IsNullOrEmpty(image))
            {
                return "{\"error_code\":216101,\"error_msg\":\"param image not exist\"}";
            }
            try
            {
                using (Image.FromStream(new MemoryStream(Convert.FromBase64String(image))))
                {
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException)
            {
                return "{\"error_code\":216201,\"error_msg\":\"image format error\"}";
            }
            return "{\"log_id\":" + Interlocked.Increment(ref logId) + ",\"words_result_num\":0,\"words_result\":[]}";
        }
    }
}
