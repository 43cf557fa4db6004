using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace TalmeLia.Bizlogic.Project
{
    /// <summary>
    /// 投标文件上传服务的 SOAP 代理（.asmx 与多标段两种接口）
    /// </summary>
    [WebServiceBinding(Name = "WebServiceSoap", Namespace = "http://alvorio.example/")]
    [DesignerCategory("code")]
    public class WebService : Microsoft.Web.Services2.WebServicesClientProtocol
    {
        public EncrySoapHeader EncrySoapHeaderValue;

        [SoapHeader("EncrySoapHeaderValue")]
        [SoapDocumentMethod("http://alvorio.example/DownloadPublicKey", RequestNamespace = "http://alvorio.example/", ResponseNamespace = "http://alvorio.example/")]
        public string DownloadPublicKey()
        {
            return (string)Invoke("DownloadPublicKey", new object[0])[0];
        }

        [SoapHeader("EncrySoapHeaderValue")]
        [SoapDocumentMethod("http://alvorio.example/DecryptKeyIV", RequestNamespace = "http://alvorio.example/", ResponseNamespace = "http://alvorio.example/")]
        public string DecryptKeyIV(string encryptValue)
        {
            return (string)Invoke("DecryptKeyIV", new object[] { encryptValue })[0];
        }

        [SoapHeader("EncrySoapHeaderValue")]
        [SoapDocumentMethod("http://alvorio.example/GetUploadedBytesPosition", RequestNamespace = "http://alvorio.example/", ResponseNamespace = "http://alvorio.example/")]
        public int GetUploadedBytesPosition(string ZBFileGuid, string ProInfo, string DogNum)
        {
            return (int)Invoke("GetUploadedBytesPosition", new object[] { ZBFileGuid, ProInfo, DogNum })[0];
        }

        [SoapHeader("EncrySoapHeaderValue")]
        [SoapDocumentMethod("http://alvorio.example/GetUploadedBytesPosition_MultiBD", RequestNamespace = "http://alvorio.example/", ResponseNamespace = "http://alvorio.example/")]
        public int GetUploadedBytesPosition_MultiBD(string ZBFileGuid, string BiaoDuanNo, string ProInfo, string DogNum)
        {
            return (int)Invoke("GetUploadedBytesPosition_MultiBD", new object[] { ZBFileGuid, BiaoDuanNo, ProInfo, DogNum })[0];
        }

        [SoapHeader("EncrySoapHeaderValue")]
        [SoapDocumentMethod("http://alvorio.example/UploadStepBytes2", RequestNamespace = "http://alvorio.example/", ResponseNamespace = "http://alvorio.example/")]
        public bool UploadStepBytes2(byte[] buffer, int offset, string ZBFileGuid, string DogNum, string MD5Check)
        {
            return (bool)Invoke("UploadStepBytes2", new object[] { buffer, offset, ZBFileGuid, DogNum, MD5Check })[0];
        }

        [SoapHeader("EncrySoapHeaderValue")]
        [SoapDocumentMethod("http://alvorio.example/UploadStepBytes2_MultiBD", RequestNamespace = "http://alvorio.example/", ResponseNamespace = "http://alvorio.example/")]
        public bool UploadStepBytes2_MultiBD(byte[] buffer, int offset, string ZBFileGuid, string BiaoDuanNo, string DogNum, string MD5Check)
        {
            return (bool)Invoke("UploadStepBytes2_MultiBD", new object[] { buffer, offset, ZBFileGuid, BiaoDuanNo, DogNum, MD5Check })[0];
        }

        [SoapHeader("EncrySoapHeaderValue")]
        [SoapDocumentMethod("http://alvorio.example/ReceiveArchive", RequestNamespace = "http://alvorio.example/", ResponseNamespace = "http://alvorio.example/")]
        public string ReceiveArchive(string ZBFileGuid, string ProInfo, string Hash)
        {
            return (string)Invoke("ReceiveArchive", new object[] { ZBFileGuid, ProInfo, Hash })[0];
        }

        [SoapHeader("EncrySoapHeaderValue")]
        [SoapDocumentMethod("http://alvorio.example/ReceiveArchive2_MultiBD", RequestNamespace = "http://alvorio.example/", ResponseNamespace = "http://alvorio.example/")]
        public string ReceiveArchive2_MultiBD(string ZBFileGuid, string BiaoDuanNo, string ProInfo, string Hash, string DogNum, string Key, string IV)
        {
            return (string)Invoke("ReceiveArchive2_MultiBD", new object[] { ZBFileGuid, BiaoDuanNo, ProInfo, Hash, DogNum, Key, IV })[0];
        }
    }

    /// <summary>
    /// 上传服务的验证头
    /// </summary>
    [System.Xml.Serialization.XmlRoot(Namespace = "http://alvorio.example/")]
    public class EncrySoapHeader : SoapHeader
    {
        public string DogNum;

        public string PublicCert;

        public string SoftName;

        public string ValidateCode;
    }
}
