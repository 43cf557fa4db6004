/*
 * Unpacks an imported tender package into ZBFile.dat under m_sRootDirPath and splits it into
 * economic and technical parts in the Temp folder. ImportBDFile drives the flow: it empties Temp
 * and calls ResolveZBFile. It then calls RestoreFileFromXtr for each 文件内容 element it meets, passes
 * the restored file to SeparateBDFile, and finally passes the economic part to ImportEchoFile.
 * SeparateBDFile writes into the same Temp folder that ImportBDFile has just recreated, so the two
 * must run in that order.
 */
using System;
using System.Text;
using Alvorio.ZTBIntelligentEvaluation.Common;
using System.Xml;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System.IO;
using System.Xml.XPath;
using System.Collections.Specialized;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport
{
    public partial class ZTBFileImport
    {
        /// <summary>
        /// 导入招标文件
        /// </summary>
        /// <param name="p_sTBFilePath"></param>
        public virtual void ImportBDFile(string p_sTBFilePath)
        {
            if (!File.Exists(p_sTBFilePath))
            {
                throw new Exception("文件不存在：" + p_sTBFilePath);
            }

            // Deleting and recreating Temp stops leftovers from an earlier import from being taken
            // for this package's parts.
            string sZBDirPath = m_sRootDirPath + "Temp\\";//投标文件解析临时目录
            if (Directory.Exists(sZBDirPath))
            {
                Directory.Delete(sZBDirPath, true);
            }
            Directory.CreateDirectory(sZBDirPath);

            string sZBFile = ResolveZBFile(p_sTBFilePath, sZBDirPath);//导入的
            if (!File.Exists(sZBFile))
            {
                throw new Exception("解析后的文件不存在：" + sZBFile);
            }

            string sBDFilePath = m_sRootDirPath + "ZBFile.dat";
            // Turning off the resolver means external resources referenced by the XML are not
            // fetched while reading.
            using (XmlTextReader xtr = new XmlTextReader(sZBFile))
            {
                xtr.XmlResolver = null;
                while (xtr.Read())
                {
                    // Every node named 文件内容 is passed on, and each call opens ZBFile.dat with
                    // FileMode.Create, so only the last one's content remains.
                    if (xtr.Name == "文件内容")
                    {
                        RestoreFileFromXtr(sBDFilePath, xtr);
                    }
                }
            }

            string sEcoFilePath, sTechFilePath, sBiaoShuFilePath;
            SeparateBDFile(sBDFilePath, out sEcoFilePath, out sTechFilePath, out sBiaoShuFilePath);
            // With no economic part there is nothing for ImportEchoFile to do, so the import stops
            // quietly after splitting.
            if (!File.Exists(sEcoFilePath))
            {
                return;
            }

            string sFJRoot = "ZB";
            string sWordFile = "ZB";
            ImportEchoFile("招标文件", m_sBiaoDuanGuid, "附件", "文件", sEcoFilePath, sFJRoot, sWordFile);
        }

        /// <summary>
        /// 为了兼容格式困扰添加的方法
        /// </summary>
        /// <param name="AttachFilePath"></param>
        /// <param name="xtr"></param>
        /// <returns></returns>
        protected virtual int RestoreFileFromXtr(string AttachFilePath, XmlTextReader xtr)
        {
            FileStream fs = null;
            BinaryWriter bw = null;
            // 2048 is a multiple of 4, so each full chunk is whole Base64 groups that decode
            // alone: 2048 chars give 1536 bytes.
            int iBufferSize = 2048;
            char[] buff = new char[iBufferSize];
            int iTotalCount = 0;
            int iChars;
            // The name is saved up front because ReadValueChunk can move the reader, after which
            // xtr.Name no longer identifies the starting node.
            string FileType = xtr.Name;//免得后续被吃刀
            byte[] text = new byte[iBufferSize];
            try
            {
                fs = new FileStream(AttachFilePath, FileMode.Create, FileAccess.Write);
                bw = new BinaryWriter(fs);
                while ((iChars = xtr.ReadValueChunk(buff, 0, iBufferSize)) > 0)
                {
                    iTotalCount += iChars;
                    text = Convert.FromBase64String(new string(buff, 0, iChars));
                    bw.Write(text);
                    bw.Flush();
                    // Decoding stops once the reader has moved onto another named node, so only
                    // this element's value is written.
                    if (xtr.Name != FileType && xtr.Name != "")
                    {
                        break;
                    }

                }

                // The count is of Base64 characters read, not of bytes written to the file.
                return iTotalCount;
            }
            catch
            {
                throw new Exception("解析错误  ");
            }
            finally
            {
                // The writer is closed before its stream, and both are closed on success and on
                // failure.
                if (bw != null) bw.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// 分离招标文件
        /// </summary>
        /// <param name="p_sBDFilePath"></param>
        /// <param name="Eco_TbFilePath"></param>
        /// <param name="Tech_TbFilePath"></param>
        /// <param name="BiaoShuFilePath"></param>
        protected virtual void SeparateBDFile(string p_sBDFilePath, out string Eco_TbFilePath, out string Tech_TbFilePath, out string BiaoShuFilePath)
        {
            string sTempDirPath;    //文件所在文件夹即：根目录/文件名
            byte[] buffer;
            XmlReaderSettings xs;   //以片段形式阅读XML
            XmlReader xrBD;   //标书的Reader对象
            XmlTextWriter xtwETb;
            XmlTextWriter xtwTTb;

            #region 分离
            sTempDirPath = m_sRootDirPath + "Temp\\";
            // All three outputs start empty, and BiaoShuFilePath is set only on the archive
            // branch.
            Eco_TbFilePath = "";
            Tech_TbFilePath = "";
            BiaoShuFilePath = "";

            // Only the first two bytes are read; for a file shorter than that, the unread bytes
            // stay zero and the file is treated as XML.
            FileStream fs = File.OpenRead(p_sBDFilePath);
            buffer = new byte[2];
            fs.Read(buffer, 0, 2);
            fs.Close();

            //判断是否为压缩包（文件头为PK）
            if (buffer[0] == 80 && buffer[1] == 75)
            {
                // 80 and 75 are the ASCII codes of 'P' and 'K', the zip signature. The archive is
                // unpacked into Temp, and the three fixed names are returned whether or not the
                // archive held them.
                ZipFile.UnZipFile(p_sBDFilePath, sTempDirPath, "");
                Tech_TbFilePath = sTempDirPath + "Technical_TB.xml";//技术文件临时路径
                BiaoShuFilePath = sTempDirPath + "标书.xml";//标书临时路径
                Eco_TbFilePath = sTempDirPath + "Economic_TB.xml";//商务文件的临时路径
                return;
            }

            // Old output files are removed before the writers open them again for this package.
            Eco_TbFilePath = sTempDirPath + "Economic_TB.xml";//商务文件的临时路径
            if (File.Exists(Eco_TbFilePath))
            {
                File.Delete(Eco_TbFilePath);
            }
            Tech_TbFilePath = sTempDirPath + "Technical_TB.xml";//技术文件临时路径
            if (File.Exists(Tech_TbFilePath))
            {
                File.Delete(Tech_TbFilePath);
            }
            xs = new XmlReaderSettings();
            // Fragment conformance lets the reader accept content with more than one top-level
            // element.
            xs.ConformanceLevel = ConformanceLevel.Fragment;//以片段形式阅读XML
            xs.IgnoreWhitespace = true;
            xs.IgnoreComments = true;
            xrBD = XmlReader.Create(p_sBDFilePath, xs);
            xtwETb = new XmlTextWriter(Eco_TbFilePath, Encoding.UTF8);
            xtwTTb = new XmlTextWriter(Tech_TbFilePath, Encoding.UTF8);
            try
            {
                while (xrBD.Read())
                {
                    if (xrBD.NodeType == XmlNodeType.Element)
                    {
                        if (xrBD.Name == "文件说明")
                        {
                            string fileName = xrBD.Name;
                            NameValueCollection dicFile = new NameValueCollection();
                            // Attributes are gathered first so they can be written onto the new
                            // 文件说明 elements in the same order.
                            while (xrBD.MoveToNextAttribute())
                            {
                                string key = xrBD.Name;
                                string value = xrBD.Value;
                                dicFile.Add(key, value);
                            }
                            xtwETb.WriteStartElement("文件说明");
                            xtwTTb.WriteStartElement("文件说明");
                            // The element name itself is written as text content of 文件说明 in both
                            // parts, after the original attributes.
                            foreach (string key in dicFile)
                            {
                                xtwETb.WriteAttributeString(key, dicFile[key]);
                                xtwTTb.WriteAttributeString(key, dicFile[key]);
                            }
                            xtwETb.WriteString(fileName);
                            xtwTTb.WriteString(fileName);
                        }
                        else if (xrBD.Name == "文件二进制")
                        {
                            // The 文件二进制 subtree goes only to the technical part.
                            xtwTTb.WriteNode(xrBD.ReadSubtree(), true);
                            // A second reader rescans the whole file from the start, so every 标书
                            // and 技术标书 subtree is added to the technical part after the binary
                            // block.
                            using (XmlReader extractor = XmlReader.Create(p_sBDFilePath, xs))
                            {
                                while (extractor.Read())
                                {
                                    if (extractor.Name == "标书")
                                    {
                                        xtwTTb.WriteNode(extractor.ReadSubtree(), true);
                                    }
                                    if (extractor.Name == "技术标书")
                                    {
                                        xtwTTb.WriteNode(extractor.ReadSubtree(), true);
                                    }
                                }
                            }
                            xtwTTb.Flush();
                        }
                        else if (xrBD.Name == "附件二进制")
                        {
                            // The attachment subtree goes only to the economic part.
                            xtwETb.WriteNode(xrBD.ReadSubtree(), true);
                            xtwETb.Flush();
                        }
                    }
                }
            }
            catch (Exception e)
            {

                throw e; //.Xml文件解析错误.
            }
            finally
            {
                // The reader and both writers are closed even when parsing fails, which releases
                // the output files.
                xrBD.Close();
                xtwETb.Close();
                xtwTTb.Close();
            }
            #endregion
        }
    }
}
