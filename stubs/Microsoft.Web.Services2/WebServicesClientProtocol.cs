// Stand-in for Microsoft.Web.Services2.WebServicesClientProtocol and SoapContext (WSE 2.0): a SOAP client proxy base
// whose RequestSoapContext holds the DIME attachments of the next call. A call made while attachments are held is
// sent as a DIME message (application/dime: the SOAP envelope first, then each attachment); otherwise as plain SOAP.
using System;
using System.IO;
using System.Net;
using System.Web.Services.Protocols;
using Microsoft.Web.Services2.Dime;

namespace Microsoft.Web.Services2
{
    public class WebServicesClientProtocol : SoapHttpClientProtocol
    {
        private readonly SoapContext requestSoapContext = new SoapContext();

        /// <summary>下一次调用的请求上下文（附件）</summary>
        public SoapContext RequestSoapContext
        {
            get { return requestSoapContext; }
        }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest request = base.GetWebRequest(uri);
            if (requestSoapContext.Attachments.Count == 0)
            {
                return request;
            }
            return new DimeWebRequest(request, requestSoapContext.Attachments);
        }
    }

    public class SoapContext
    {
        private readonly DimeAttachmentCollection attachments = new DimeAttachmentCollection();

        public DimeAttachmentCollection Attachments
        {
            get { return attachments; }
        }
    }

    /// <summary>
    /// 把 SOAP 请求包成 DIME 消息再发出的请求
    /// </summary>
    internal class DimeWebRequest : WebRequest
    {
        private readonly WebRequest inner;
        private readonly DimeAttachmentCollection attachments;

        public DimeWebRequest(WebRequest inner, DimeAttachmentCollection attachments)
        {
            this.inner = inner;
            this.attachments = attachments;
        }

        public override string Method { get { return inner.Method; } set { inner.Method = value; } }
        public override Uri RequestUri { get { return inner.RequestUri; } }
        public override WebHeaderCollection Headers { get { return inner.Headers; } set { inner.Headers = value; } }
        public override string ContentType { get; set; }
        public override long ContentLength { get; set; }
        public override int Timeout { get { return inner.Timeout; } set { inner.Timeout = value; } }
        public override ICredentials Credentials { get { return inner.Credentials; } set { inner.Credentials = value; } }
        public override bool PreAuthenticate { get { return inner.PreAuthenticate; } set { inner.PreAuthenticate = value; } }
        public override IWebProxy Proxy { get { return inner.Proxy; } set { inner.Proxy = value; } }
        public override string ConnectionGroupName { get { return inner.ConnectionGroupName; } set { inner.ConnectionGroupName = value; } }

        public override Stream GetRequestStream()
        {
            return new EnvelopeStream(this);
        }

        public override WebResponse GetResponse()
        {
            return inner.GetResponse();
        }

        public override void Abort()
        {
            inner.Abort();
        }

        /// <summary>收下 SOAP 报文，关闭时写出 DIME 消息</summary>
        private class EnvelopeStream : MemoryStream
        {
            private readonly DimeWebRequest owner;
            private bool sent;

            public EnvelopeStream(DimeWebRequest owner)
            {
                this.owner = owner;
            }

            public override void Close()
            {
                if (!sent)
                {
                    sent = true;
                    MemoryStream dime = new MemoryStream();
                    DimeWriter.Write(dime, ToArray(), owner.attachments);
                    owner.inner.ContentType = "application/dime";
                    owner.inner.ContentLength = dime.Length;
                    using (Stream s = owner.inner.GetRequestStream())
                    {
                        dime.WriteTo(s);
                    }
                }
                base.Close();
            }
        }
    }
}
