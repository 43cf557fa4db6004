/*
 * Uploads a bid file to a web service in encrypted, resumable chunks. UploadFile signs requests
 * with a header holding the dog number and an MD5 validate code, and gets the server's RSA public
 * key through DownloadPublicKey. It encrypts the file into a temporary uptmp file with a fresh DES
 * key from AlvorioDes and asks the server how many bytes it already holds. UploadStream then sends
 * the rest chunk by chunk with MD5 checks, and the RSA-encrypted DES key and IV go with the final
 * ReceiveArchive call. URLs containing ".asmx" use the single-section calls, and any other URL
 * uses the _MultiBD calls, which also carry BiaoDuanNo.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using System.Threading;
using System.Web.Services;
using Microsoft.Web.Services2.Dime;
using TalmeLia.Bizlogic.Entity;
using TalmeLia.Bizlogic.Common;
using TalmeLia.Bizlogic.Model;
using AlvorioAll.Bizlogic.Common;
using Alvorio.KF11b.Bizlogic.Util;
using System.Windows.Forms;

namespace TalmeLia.Bizlogic.Project
{
    /// <summary>
    /// ChunkSize is the 1024 * 1024 * 2 = 2,097,152-byte buffer that AlvorioDes reads with while
    /// encrypting and decrypting. It is a mutable static, so changing it affects every later call,
    /// and the upload chunk size comes from UploadStream's size argument instead.
    /// </summary>
    public class FileUploader
    {
        /// <summary>
        /// 一次上传2MB
        /// </summary>
        public static int ChunkSize = (1024 * 1024 * 2);

        /// <summary>
        /// Sent as SoftName in the SOAP header of each upload.
        /// </summary>
        public static string ESoftName = "AlvorioTool";//所有生成的EpointTool产品统一改为了EpointTool

        /// <summary>
        /// Values read from the bid file's XML by GetXmlFileInfo, plus the path of the file to
        /// upload; UploadFile uses UseZBFileGuid, DogNum, BiaoDuanNo and FilePath.
        /// </summary>
        public class UpFileInnerInfo
        {
            /// <summary>
            /// 招投标文件Guid
            /// </summary>
            public string UseZBFileGuid;

            /// <summary>
            /// 单位名称
            /// </summary>
            public string UnitName;

            /// <summary>
            ///加密狗号
            /// </summary>
            public string DogNum;
            /// <summary>
            /// 标段名称
            /// </summary>
            public string BiaoDuanName;

            /// <summary>
            /// 费率标段名称
            /// </summary>
            public string BiaoDuanNo;

            /// <summary>
            /// Path of the file that is encrypted and uploaded; GetXmlFileInfo sets it to the XML
            /// file it read.
            /// </summary>
            public string FilePath;

        }
        /// <summary>
        /// 上传，加密后的文件会生成一个临时文件uptmp/***.tmp(***为Guid)，上传完成后删除
        /// </summary>
        /// <param name="strUrl"></param>
        /// <param name="size"></param>

        public string UploadFile(MyProject prj, UpFileInnerInfo innerInfo, string strUrl,string strHash, int size)
        {
            // Exceptions anywhere in the upload are caught at the end and their message is
            // returned. The result is therefore either the server's reply or an error text, and
            // callers must tell the two apart by content.
            try
            {
                //要上传的文件信息、添加标段信息
                string ProInfo = ProInfoGet(prj);

                // 工具文件验证操作
                if (string.IsNullOrEmpty(ProInfo))
                {
                    throw new Exception("此投标文件格式可能有问题，请重新生成再上传！");
                }
                // The validate code is the uppercase hex MD5 of the dog number placed between
                // fixed text, so it changes only with the dog number; it goes into the header next
                // to DogNum.
                string strKey = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile("**" + string.Format("{0}##", "AlvorioTool" + innerInfo.DogNum), "MD5");
                //定义webservice服务类
                WebService proxy = new WebService();
                proxy.Url = strUrl;
                // Int32.MaxValue milliseconds is about 24.8 days, and it applies to every call on
                // this proxy, including the final ReceiveArchive.
                proxy.Timeout = Int32.MaxValue;//超时时间设为无限
                //添加头验证
                EncrySoapHeader ESH = new EncrySoapHeader();
                ESH.DogNum = innerInfo.DogNum;
                ESH.PublicCert = "";
                ESH.SoftName = ESoftName;
                ESH.ValidateCode = strKey;
                proxy.EncrySoapHeaderValue = ESH;

                //从服务器端 获取 公钥
                RSAParameters downPublicKey = DownloadPublicKey(proxy);

                // 产生RSA key pair 
                CspParameters publicParams = new CspParameters();
                publicParams.KeyContainerName = "WebPublicKey";

                //创建RSA对象，并导入 公钥
                RSACryptoServiceProvider RSA;
                // The server key is imported into a named machine-level key container. If creating
                // or importing fails under the first name, the same steps are retried once under a
                // second name, and a second failure goes to the outer catch.
                try
                {
                    publicParams.Flags = CspProviderFlags.UseMachineKeyStore;
                    RSA = new RSACryptoServiceProvider(publicParams);
                    RSA.ImportParameters(downPublicKey);
                }
                catch (Exception)
                {
                    publicParams.KeyContainerName = "AlvorioWebPublicKey";
                    publicParams.Flags = CspProviderFlags.UseMachineKeyStore;
                    RSA = new RSACryptoServiceProvider(publicParams);
                    RSA.ImportParameters(downPublicKey);
                }

                //定义一个临时路径（压缩加密后的文件）
                String tmp_zip_path = Application.StartupPath + "\\uptmp\\" + Guid.NewGuid().ToString() + ".tmp";
                //判断临时文件目录是否存在，如果不存在，则先创建临时文件目录
                if (!Directory.Exists(Application.StartupPath + "\\uptmp\\"))
                {
                    // Each call writes to its own Guid-named .tmp file under uptmp in the
                    // application folder, and the folder is created on first use.
                    Directory.CreateDirectory(Application.StartupPath + "\\uptmp\\");
                }

                byte[] requestEncryptKey = null;
                byte[] requestEncryptIV = null;
                // 如果已有加密的密钥信息，则由服务器解密后使用
                if (requestEncryptIV != null && requestEncryptIV.Length > 0)
                {
                    try
                    {
                        DES desKey = new DESCryptoServiceProvider();
                        desKey.Key = Convert.FromBase64String(proxy.DecryptKeyIV(Convert.ToBase64String(requestEncryptKey)));
                        desKey.IV = Convert.FromBase64String(proxy.DecryptKeyIV(Convert.ToBase64String(requestEncryptIV)));
                        AlvorioDes.EncryptDataWithSymmKey_DES_FS(innerInfo.FilePath, tmp_zip_path, desKey);
                    }
                    catch
                    {
                        requestEncryptIV = null;
                        requestEncryptKey = null;
                    }
                }
                // A fresh DES key and IV are generated, the RSA-encrypted copies are kept for the
                // final call, and the plain key encrypts FilePath into the temp file.
                if (requestEncryptIV == null || requestEncryptIV.Length == 0)
                {
                    DES key = AlvorioDes.EncryptSymmKeyIV_DES(RSA, out requestEncryptKey, out requestEncryptIV);
                    AlvorioDes.EncryptDataWithSymmKey_DES_FS(innerInfo.FilePath, tmp_zip_path, key);
                }
                // The server reports how many bytes of this file it already holds, keyed by file
                // guid, project info and dog number, plus the section number on the MultiBD call;
                // the upload resumes from that offset.
                int iExists = 0;
                //查询服务器是否已上传部分信息，即断点续传操作
                if (strUrl.ToLower().Contains(".asmx"))
                {
                    iExists = proxy.GetUploadedBytesPosition(innerInfo.UseZBFileGuid, ProInfo, innerInfo.DogNum);
                }
                else
                {
                    iExists = proxy.GetUploadedBytesPosition_MultiBD(innerInfo.UseZBFileGuid, innerInfo.BiaoDuanNo, ProInfo, innerInfo.DogNum);
                }
                // UploadStream closes this stream in its finally block, which releases the file so
                // the delete below can work; a failed delete is ignored and leaves the temp file
                // behind.
                FileStream fs = new FileStream(tmp_zip_path, FileMode.Open, FileAccess.Read);
                try
                {
                    //压缩加密后的文件上传文件流
                    UploadStream(iExists, fs, innerInfo.UseZBFileGuid, innerInfo.BiaoDuanNo, strUrl, innerInfo.DogNum, size);
                }
                catch (Exception e)
                {
                    throw e;
                }
                //删除临时文件
                try
                {
                    File.Delete(tmp_zip_path);
                }
                catch { }
                // For .asmx endpoints the encrypted key and IV travel on the final call as DIME
                // attachments named Key.xml and IV.xml. For other endpoints the attachments are
                // cleared again, and the same bytes are sent as Base64 arguments instead.
                MemoryStream memoryStreamKey = new MemoryStream(requestEncryptKey);
                DimeAttachment dimeAttachmentKey = new DimeAttachment("Key.xml", "text/xml", TypeFormat.MediaType, memoryStreamKey);
                proxy.RequestSoapContext.Attachments.Add(dimeAttachmentKey);

                MemoryStream memoryStreamIV = new MemoryStream(requestEncryptIV);
                DimeAttachment dimeAttachmentIV = new DimeAttachment("IV.xml", "text/xml", TypeFormat.MediaType, memoryStreamIV);
                proxy.RequestSoapContext.Attachments.Add(dimeAttachmentIV);
                if (strUrl.ToLower().Contains(".asmx"))
                {
                    // strHash is passed to the server unchanged, together with the file guid and
                    // the project info.
                    return proxy.ReceiveArchive(innerInfo.UseZBFileGuid, ProInfo, strHash);
                }
                else
                {
                    proxy.RequestSoapContext.Attachments.Clear();
                    return proxy.ReceiveArchive2_MultiBD(innerInfo.UseZBFileGuid, innerInfo.BiaoDuanNo, ProInfo, strHash, innerInfo.DogNum, Convert.ToBase64String(requestEncryptKey), Convert.ToBase64String(requestEncryptIV));
                }
            }
            catch (Exception e)
            {
                string errStr = e.Message;
                Log.Write2LogFiles(errStr);
                // Only the text after "System.Exception:" up to the next newline is kept, after
                // the full message has been logged. For example, "...---> System.Exception:
                // Closed\n   at X" gives " Closed", keeping its leading space.
                if (errStr.Contains("System.Exception:"))
                {
                    int strIndex = errStr.IndexOf("System.Exception:");
                    errStr = errStr.Substring(strIndex + "System.Exception:".Length);
                    strIndex = errStr.IndexOf('\n');
                    if (strIndex >= 0) errStr = errStr.Substring(0, strIndex);
                }
                return errStr;
            }
        }

        /// <summary>
        /// 连接服务器获取服务器加密组件的公钥RSA
        /// </summary>
        /// <returns></returns>
        public static RSAParameters DownloadPublicKey(WebService proxy)
        {
            // The reply is read as XML with Status and RSAKeyValue elements below the root. Only
            // Modulus and Exponent are taken, which is all a public key needs for encrypting.
            try
            {
                //调用服务器 生成非对称 key，并公开该key及相关数据
                string publicXML = proxy.DownloadPublicKey();

                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.XmlResolver = null;
                xmlDocument.LoadXml(publicXML);

                //检查呼叫状态
                string status = xmlDocument.DocumentElement.GetElementsByTagName("Status")[0].InnerText;
                XmlNode checkedNode = xmlDocument.DocumentElement.GetElementsByTagName("RSAKeyValue")[0];


                RSAParameters publicKey = new RSAParameters();
                // A Status other than "success", in any letter case, returns an RSAParameters with
                // no modulus or exponent instead of throwing.
                if (status.ToLower() == "success")
                {
                    publicKey.Modulus = Convert.FromBase64String(checkedNode.SelectSingleNode("Modulus").InnerText);
                    publicKey.Exponent = Convert.FromBase64String(checkedNode.SelectSingleNode("Exponent").InnerText);
                }
                return publicKey;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Streams through the bid file's XML and, for each element with one of five names, takes
        /// the value of the node right after its start tag; UserIdentifier fills DogNum. A later
        /// element with the same name overwrites an earlier one, elements that are not found leave
        /// their field null, and any read or parse error is replaced by a fixed format-error
        /// exception.
        /// </summary>
        public static UpFileInnerInfo GetXmlFileInfo(string FilePath)
        {
            UpFileInnerInfo fileInfo = new UpFileInnerInfo();
            XmlReader reader = XmlReader.Create(FilePath);
            try
            {
                fileInfo.FilePath = FilePath;
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "UseZBFileGuid":
                                // Read() moves to the element's content, so this expects text
                                // directly after the start tag.
                                reader.Read();
                                fileInfo.UseZBFileGuid = reader.Value;//招投标文件Guid
                                break;
                            case "UnitName":
                                reader.Read();
                                fileInfo.UnitName = reader.Value;//单位名称
                                break;
                            case "UserIdentifier":
                                reader.Read();
                                fileInfo.DogNum = reader.Value; //加密狗密钥（唯一）
                                break;
                            case "BiaoDuanName":
                                reader.Read();
                                fileInfo.BiaoDuanName = reader.Value;//标段名称
                                break;
                            case "BiaoDuanNo":
                                reader.Read();
                                fileInfo.BiaoDuanNo = reader.Value;//费率标段编号
                                break;
                        }
                    }
                }
            }
            catch
            {
                throw new Exception("此投标文件格式可能有问题，请重新生成再上传！");
            }
            finally
            {
                // The reader is closed on every path, including after a parse error.
                if (reader != null) reader.Close();
            }
            return fileInfo;
        }


        /// <summary>
        /// 分块上传
        /// </summary>
        /// <param name="stream"></param>
        private void UploadStream(int iExists, Stream stream, string ZBFileGuid, string BiaoDuanNo, string strUrl, string DogNum, int size)
        {
            //定义webservice服务类
            WebService proxy = new WebService();
            proxy.Url = strUrl;
            try
            {
                byte[] buffer = null;
                // size is given in KB: 512 becomes 524,288 bytes per chunk. A stream shorter than
                // one chunk is read in one piece into a buffer of exactly its length.
                size = 1024 * size;
                byte[] chunk = new byte[size];
                int pos = 0;
                int readsize = size;
                // fileSize counts whole chunks, so 1,300,000 bytes with 524,288-byte chunks gives
                // 2. It is divided by only after a full chunk, so a file shorter than one chunk
                // never reaches that division.
                long fileSize = stream.Length / size;
                if (stream.Length < size)
                {
                    readsize = (int)stream.Length;
                    chunk = new byte[stream.Length];
                }
                // Reading resumes at the byte offset the server reported, and each chunk is sent
                // with offset iExists + pos, so the stream position and the server offset stay
                // aligned.
                stream.Position = iExists;
                long iCheckNum = 1;
                // iErrorCount is shared by all chunks and never reset, so 20 failed sends across
                // the whole upload end it with an exception.
                int iErrorCount = 0;

                //临时文件分块上传 循环操作
                while ((readsize = stream.Read(chunk, 0, readsize)) != 0)
                {
                    // Each pass of the outer loop sends one chunk, and the inner loop resends that
                    // same chunk until the server accepts it.
                    bool bLastPackage = false;
                    double timeSpendSec = 0;
                    while (true)
                    {
                        if (iErrorCount >= 20) throw new Exception("上传出错,错误包太多，请检查网络情况！");
                        // A read shorter than size marks the final package: 1,300,000 bytes in
                        // 524,288-byte chunks sends two full chunks and then 251,424 bytes. That
                        // tail is copied into a buffer of exact size, so both the MD5 and the
                        // bytes sent cover only real data.
                        if (readsize != size) //最后一个包
                        {
                            buffer = new byte[readsize];
                            //将文件剩余的流拷贝到buffer字节数组，然后传输
                            Array.Copy(chunk, 0, buffer, 0, readsize);
                            String strMD5Check = Convert.ToBase64String(new MD5CryptoServiceProvider().ComputeHash(buffer));
                            bool bRes = false;
                            if (strUrl.ToLower().Contains(".asmx"))
                            {
                                //最后一次上传信息
                                bRes = proxy.UploadStepBytes2(buffer, iExists + pos, ZBFileGuid, DogNum, strMD5Check);
                            }
                            else
                            {
                                bRes = proxy.UploadStepBytes2_MultiBD(buffer, iExists + pos, ZBFileGuid, BiaoDuanNo, DogNum, strMD5Check);
                            }
                            if (!bRes)
                            {
                                iErrorCount++;
                                continue;
                            }
                            // DoEvents lets the UI process waiting messages once the final package
                            // has been accepted.
                            Application.DoEvents();
                            bLastPackage = true;
                            break;
                        }
                        else
                        {
                            long startTick = Function.GetStartTick();

                            // Full chunks are hashed whole and sent with their offset, and the
                            // send time is measured for the speed text.
                            String strMD5Check = Convert.ToBase64String(new MD5CryptoServiceProvider().ComputeHash(chunk));
                            bool bRes = false;
                            if (strUrl.ToLower().Contains(".asmx"))
                            {
                                bRes = proxy.UploadStepBytes2(chunk, iExists + pos, ZBFileGuid, DogNum, strMD5Check);
                            }
                            else
                            {
                                bRes = proxy.UploadStepBytes2_MultiBD(chunk, iExists + pos, ZBFileGuid, BiaoDuanNo, DogNum, strMD5Check);
                            }

                            timeSpendSec = Function.GetSpanSecond(startTick);
                            if (bRes)
                            {
                                break;
                            }
                            else
                            {
                                iErrorCount++;
                                continue;
                            }
                        }
                    }
                    if (!bLastPackage)
                    {
                        //进度条的百分数 
                        int iProcess = (int)((iCheckNum * 90) / fileSize);

                        //控制条显示状态
                        string strState = "上传中...";
                        strState += Function.CalcSpead(size, timeSpendSec);
                        strState += "...";
                        if (iErrorCount > 0) strState += "(" + iErrorCount + "个错误包)";
                    }
                    // pos advances by the bytes just sent, and the break after a short read ends
                    // the loop without another read.
                    pos += readsize;
                    iCheckNum++;
                    if (readsize != size)
                        break;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // The stream is closed here on every path, so the caller must not use it after
                // this call.
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }


        #region 内部方法

        #region 一体机，平台上传方法

        /// <summary>
        /// Builds a six-digit code from three pairs: "02" for project type "4" and "01" otherwise,
        /// then "01" when IsZiShen is 1 and "02" otherwise, then "01" when IsDaYi is 0 and "02"
        /// otherwise. Type "4" with IsZiShen 1 and IsDaYi 0 gives "020101", and type "1" with
        /// IsZiShen 0 and IsDaYi 1 gives "010202". The code is sent as project info on the resume
        /// and final calls.
        /// </summary>
        public static string ProInfoGet(MyProject prj)
        {
            string str = "";
            if (prj.ProjectType == "4") str = "02";
            else str = "01";

            if (prj.IsZiShen == 1) str += "01";
            else str += "02";

            if (prj.IsDaYi == 0) str += "01";
            else str += "02";
            return str;
        }

        #endregion

        #endregion
    }
}
