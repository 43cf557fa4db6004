using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace TalmeLia.Bizlogic.SoftUpdate
{
    /// <summary>
    /// 在线更新（.asmx）服务的 SOAP 代理
    /// </summary>
    [WebServiceBinding(Name = "ZXGXInterfaceSoap", Namespace = "http://alvorio.example/")]
    [DesignerCategory("code")]
    public class ZXGXInterface : SoapHttpClientProtocol
    {
        public EncrySoapHeaders EncrySoapHeaderValue;

        public ZXGXInterface(string url)
        {
            this.Url = url;
        }

        [SoapHeader("EncrySoapHeaderValue")]
        [SoapDocumentMethod("http://alvorio.example/GetPackageList", RequestNamespace = "http://alvorio.example/", ResponseNamespace = "http://alvorio.example/")]
        public string GetPackageList(string AppName, string Version)
        {
            return (string)Invoke("GetPackageList", new object[] { AppName, Version })[0];
        }

        [SoapHeader("EncrySoapHeaderValue")]
        [SoapDocumentMethod("http://alvorio.example/DownLoadPackage", RequestNamespace = "http://alvorio.example/", ResponseNamespace = "http://alvorio.example/")]
        public byte[] DownLoadPackage(int BatchSize, int index, string RowGuid)
        {
            return (byte[])Invoke("DownLoadPackage", new object[] { BatchSize, index, RowGuid })[0];
        }
    }

    /// <summary>
    /// 在线更新服务的验证头
    /// </summary>
    [System.Xml.Serialization.XmlRoot("EncrySoapHeader", Namespace = "http://alvorio.example/")]
    public class EncrySoapHeaders : SoapHeader
    {
        public string SoftName;

        public string ValidateCode;
    }
}
