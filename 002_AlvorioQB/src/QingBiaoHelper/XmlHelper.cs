/*
 * Wraps an XmlDocument that is filled in one of three ways: loaded from a file, parsed from an XML
 * string, or read from a file that is AES-decrypted before parsing. Callers read the public doc
 * field after construction, and path keeps the source file name. Each constructor clears
 * XmlResolver so external references are not resolved. Load failures are caught, so a bad source
 * leaves doc empty instead of throwing.
 */
using Alvorio.QB.QingBiaoCommon;
using log4net;
using System;
using System.Xml;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Alvorio.QB.QingBiaoHelper
{
    public class XmlHelper
    {

        private static ILog logger = LogManager.GetLogger("QB.QingBiaoHelper.XmlHelper");
        #region
        public XmlDocument doc;
        public string path;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public XmlHelper(string spath, bool bCreate = false)
        {
            this.path = string.Empty;
            this.path = spath;
            this.doc = new XmlDocument();
            this.doc.XmlResolver = null;
            try
            {
                // With bCreate true, doc starts empty.
                if (!bCreate)
                {
                    this.doc.Load(this.path);
                }
            }
            catch
            {
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public XmlHelper(string xmlData)
        {
            this.path = string.Empty;
            this.doc = new XmlDocument();
            this.doc.XmlResolver = null;
            try
            {
                this.doc.LoadXml(xmlData);
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public XmlHelper(string spath, int _IsAES)
        {
            this.path = string.Empty;
            this.path = spath;
            this.doc = new XmlDocument();
            this.doc.XmlResolver = null;
            string xmlData = "";
            try
            {
                // Only 1 means the file is encrypted; any other value loads it as plain XML.
                if (_IsAES == 1)
                {
                    //读取全部内容
                    using (StreamReader m_StreamReader = new StreamReader(spath)) 
                    {
                         string DecryptStr = m_StreamReader.ReadToEnd();
                         //解密
                         xmlData = new AES().AESDecrypt(DecryptStr);
                         m_StreamReader.Close();
                    }
                }
                else
                {
                    this.doc.Load(spath);
                    // Returning here skips LoadXml, which is only for decrypted text.
                    return;
                }
                this.doc.LoadXml(xmlData);
            }
            catch (Exception ex)
            {
                logger.DebugFormat("XmlHelper(string spath, int _IsAES)" + ex.Message + Environment.NewLine + ex.StackTrace);
            }

        }

        #endregion
    }
}
