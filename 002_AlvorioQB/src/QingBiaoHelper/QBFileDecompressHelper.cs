/*
 * Turns files fetched from the clearing (清标) system into a local path for their readable content.
 * GetDecompressFilePath routes by type code: QD goes through ZipDecompress, QZ goes through
 * ZlibDecompress, and any other code is handed back unchanged. UnEncryptedTBDecompress relies on
 * SeparateTB, which either unzips a tb package or splits a plain XML tb file into an HTML part and
 * a title part, returning the resulting paths in a dynamic object. FileDecode strips a fixed
 * 256-byte frame from raw bytes, writes the rest out as a password-protected zip and extracts
 * bid.xml from it. Apart from FileDecode, failures come back as an empty string rather than an
 * exception.
 */
using System;
using System.Collections.Specialized;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using DelSole.DotZLibCompressor;
using Alvorio.KF11b.Bizlogic.Util;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Log = Alvorio.KF11b.Bizlogic.Util.Log;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// 清标系统文件解密帮助类
    /// </summary>
    public class QBFileDecompressHelper
    {
        /// <summary>
        /// 解压获取的清标文件（QD;QZ)
        /// </summary>
        /// <param name="fileType">文件类型（QD，QZ）</param>
        /// <param name="tmpQDFile">从清标系统中获取的文件（临时文件），可能是压缩的，也可能是加密压缩的</param>
        /// <param name="unZipPath">解压后的文件存储路径</param>
        /// <param name="decompressedPath">加压后，压缩文件的存储路径</param>
        /// <returns></returns>
        public string GetDecompressFilePath(string fileType, string tmpQDFile, string unZipPath,string  decompressedPath)
        {
            string decompressQDFile = "";

            // Type codes are compared case-sensitively, so "qd" or "qz" fall through to the
            // pass-through branch.
            if (fileType == "QD")
            {
                //Zib解压
                decompressQDFile = ZipDecompress(tmpQDFile, unZipPath);
            }
            //判断文件类型（QZ为Zlib压缩文件）
            else if (fileType == "QZ")
            {
                //Zlib解压
                decompressQDFile = ZlibDecompress(tmpQDFile,decompressedPath);
            }
            else
            {
                // Unknown types are treated as already usable, and the temporary file path is
                // returned untouched.
                decompressQDFile = tmpQDFile;
            }
            return decompressQDFile;

        }

        /// <summary>
        /// 清标系统文件-解压zip
        /// </summary>
        /// <param name="tmpQDFile">下载到本地的未解压文件</param>
        /// <param name="unZipPath">清标文件解压路径</param>
        /// <returns></returns>
        public string ZipDecompress(string tmpQDFile, string unZipPath)
        {
            string unZipFile;
            // Any exception, including one from a corrupt archive, is swallowed and reported as ""
            // without logging, unlike ZlibDecompress.
            try
            {
                //判断文件是否为空
                if (File.Exists(tmpQDFile))
                {
                    // Extraction uses an empty password. The result is then the first entry
                    // GetFiles happens to list, joined with '/'. An empty folder makes
                    // FirstOrDefault return null, so ToString throws, and the catch turns that
                    // into "".
                    ZipFile.UnZipFile(tmpQDFile, unZipPath, "");

                    //获取文件存储信息
                    DirectoryInfo folder = new DirectoryInfo(unZipPath);
                    ////获取解压后的得标文件
                    unZipFile = unZipPath + "/" + folder.GetFiles().FirstOrDefault().ToString();
                    return unZipFile;

                }
                else
                {
                    // A missing input yields "", so callers test the result for emptiness instead
                    // of catching exceptions.
                    return "";
                }

            }
            catch (Exception)
            {
                return "";
            }

        }
        /// <summary>
        /// 清标系统文件-zlib解压
        /// </summary>
        /// <param name="tmpQDFile">下载到本地的未解压文件</param>
        /// <param name="decompressedPath">清标文件解压路径</param>
        /// <returns></returns>
        public string ZlibDecompress(string tmpQDFile, string decompressedPath)
        {
            string decompressedFile;
            try
            {
                //判断文件是否为空
                if (File.Exists(tmpQDFile))
                {
                    //解压
                    DotZLib.Decompress(tmpQDFile, decompressedPath);

                    //获取解压后的得标文件
                    decompressedFile = decompressedPath;

                    // The returned value is decompressedPath itself, the output target handed to
                    // the library, not a file found after decompression.
                    return decompressedFile;

                }
                else
                {
                    return "";
                }

            }
            catch (Exception ex)
            {
                // Failures are logged with their message and stack trace before "" is returned.
                Log.Write2LogFiles("清标文件Zlib解压失败：" + ex.Message + Environment.NewLine + ex.StackTrace);

                return "";
            }

        }

        /// <summary>
        /// 未加密的tb文件进行解压
        /// </summary>
        /// <param name="tbFilePath">临时tb文件路径</param>
        /// <param name="tbFileTempPath">解压的存储地址</param>
        /// <returns>解压后的路径</returns>
        public string UnEncryptedTBDecompress(string tbFilePath, string tbFileTempPath)
        {
            string decompressedFile = "";
            try
            {
                //判断文件是否为空
                if (File.Exists(tbFilePath))
                {
                    //解压
                    dynamic result = SeparateTB(tbFilePath, tbFileTempPath);

                    //获取解压后的tb文件
                    decompressedFile = result.decompressFile;
                    // The result is accepted only if the file exists and its path contains "Bid."
                    // (case-sensitive). For a zipped tb that path is tempPath\Bid.xml. For a plain
                    // XML tb it is the input path itself, so a plain file whose name lacks "Bid."
                    // is rejected.
                    if (!File.Exists(decompressedFile) || !decompressedFile.Contains("Bid."))
                    {
                        decompressedFile = "";
                    }
                    return decompressedFile;

                }
                else
                {
                    return decompressedFile;
                }

            }
            catch (Exception)
            {
                // Exceptions from SeparateTB, such as malformed XML or a failed extraction, end
                // here as "".
                return decompressedFile;
            }
        }


        /// <summary>
        /// 读取tb文件，分离数据和解压文件
        /// </summary>
        /// <param name="tbFile">定标文件路径</param>
        /// <param name="tempPath">系统临时文件路径</param>
        public object SeparateTB(string tbFile, string tempPath)
        {
            string htmlFile = String.Empty;
            string tempTxtFile = String.Empty;
            dynamic dataReader = new ExpandoObject();
            string decompressFile = String.Empty;
            byte[] header = new byte[2];

            // Only the first two bytes are read to detect the format, 0x50 0x4B being the ZIP
            // signature. The stream is closed before extraction or XML reading opens the file
            // again.
            FileStream fileStream = File.OpenRead(tbFile);
            fileStream.Read(header, 0, 2);
            fileStream.Close();
            //ZIP格式的tb文件直接解压
            if (header[0] == 0x50 && header[1] == 0x4B)
            {
                //解压到临时路径
                ZipFile.UnZipFile(tbFile, tempPath, "");
                // In the zip case these are fixed names expected inside the package, and nothing
                // here checks that they exist.
                tempTxtFile = Path.Combine(tempPath, "Title.xml");
                htmlFile = Path.Combine(tempPath, "Data", "BidFile.html");
                decompressFile = Path.Combine(tempPath, "Bid.xml");
            }
            else
            {
                // In the plain case the tb file itself is the bid data, and it is split into two
                // new files under tempPath\Data. Leftovers from earlier runs are deleted first so
                // they cannot mix into the output.
                decompressFile = tbFile;
                tempPath = Path.Combine(tempPath, "Data");
                if (!(Directory.Exists(tempPath)))
                    Directory.CreateDirectory(tempPath);
                htmlFile = Path.Combine(tempPath, "BidFile.html");
                if (File.Exists(htmlFile))
                    File.Delete(htmlFile);
                tempTxtFile = Path.Combine(tempPath, "Temp.txt");
                if (File.Exists(tempTxtFile))
                    File.Delete(tempTxtFile);

                XmlReaderSettings settings = new XmlReaderSettings();
                // Fragment conformance lets the reader accept input without a single root element.
                // Whitespace and comments are dropped, so the loop only has to deal with element
                // nodes.
                settings.ConformanceLevel = ConformanceLevel.Fragment;
                settings.IgnoreWhitespace = true;
                settings.IgnoreComments = true;
                XmlReader reader = XmlReader.Create(tbFile, settings);
                XmlTextWriter writer = new XmlTextWriter(htmlFile, Encoding.UTF8);
                XmlTextWriter tempWriter = new XmlTextWriter(tempTxtFile, Encoding.UTF8);
                string name = "";
                while (reader.Read())
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }
                    // On BidFile, the attributes are collected first. Both writers then emit a
                    // declaration and open a BidFile root carrying copies of those attributes, so
                    // both outputs share the same root.
                    if (reader.Name == "BidFile")
                    {
                        name = reader.Name;
                        NameValueCollection attrs = new NameValueCollection();
                        while (reader.MoveToNextAttribute())
                        {
                            attrs.Add(reader.Name, reader.Value);
                        }
                        writer.WriteRaw("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                        tempWriter.WriteRaw("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                        writer.WriteStartElement(name);
                        tempWriter.WriteStartElement(name);
                        foreach (string key in attrs)
                        {
                            tempWriter.WriteAttributeString(key, attrs[key]);
                            writer.WriteAttributeString(key, attrs[key]);
                        }
                    }

                    if (reader.Name == "Title")
                    {
                        // The Title subtree, with attributes because of the true flag, is copied
                        // into the temp file. The temp writer's BidFile root is then closed.
                        tempWriter.WriteNode(reader.ReadSubtree(), true);
                        tempWriter.WriteEndElement();
                    }
                    else if (reader.Name == "FileContent")
                    {
                        // The FileContent subtree is copied into the HTML file in the same way,
                        // after which that writer's root is closed.
                        writer.WriteNode(reader.ReadSubtree(), true);
                        writer.WriteEndElement();
                    }
                }
                // Closing the writers flushes them, so the files are complete on disk only after
                // these calls.
                reader.Close();
                writer.Close();
                tempWriter.Close();
            }

            // The three paths are exposed as properties of an ExpandoObject and read by name
            // through dynamic, as UnEncryptedTBDecompress does with decompressFile. A misspelled
            // name fails only at run time.
            dataReader.tempTxtFile = tempTxtFile;
            dataReader.htmlFile = htmlFile;
            dataReader.decompressFile = decompressFile;

            return dataReader;
        }

        /// <summary>
        /// 清标系统解密
        /// </summary>
        /// <param name="oldfs"></param>
        /// <param name="tempPath"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public string FileDecode(byte[] oldfs, string tempPath, string fileType)
        {
            byte[] newfs;
            string unZipFilePath;

            //去除文件内容的头和末尾
            newfs = new byte[oldfs.Length - 256 - 256];
            // This drops 256 bytes from each end. For example, a 1,000-byte input yields 488 bytes
            // copied from offset 256. Input shorter than 512 bytes gives a negative length, and
            // the allocation throws.
            Array.Copy(oldfs, 256, newfs, 0, newfs.Length);

            //保存得标文件接收的二进制
            File.WriteAllBytes(tempPath + "\\Aes.zip", newfs);

            // The target folder is tempPath with fileType appended directly, with no separator, so
            // "C:\tmp" plus "QD" gives "C:\tmpQD".
            unZipFilePath = "";
            if (!File.Exists(tempPath + fileType))
            {
                Directory.CreateDirectory(tempPath + fileType);
                unZipFilePath = tempPath + fileType;
            }
            // Any earlier bid.xml is removed before extraction, so the existence check below
            // reflects only this run.
            File.Delete(unZipFilePath + "\\bid.xml");

            //文件解压
            ZipFile.XceedUnZipFile(tempPath + "\\Aes.zip", unZipFilePath, "<zip-password>", "<zip-key>");
            // The archive is expected to hold bid.xml at its top level. Unlike the other methods,
            // a missing result throws instead of returning "".
            unZipFilePath = unZipFilePath + "\\bid.xml";

            if (File.Exists(unZipFilePath))
            {
                return unZipFilePath;
            }
            throw new Exception("清标文件解压失败");
        }


    }
}
