/*
 * Imports a bid's technical file for the current section and bidder. The file's header is read up
 * to the first Item, and the signing software fields and decrypted file IDs go onto the matching
 * open-bid record, which is updated in the database. Each Item is then turned into one
 * technical-file row. Pixel items may first be unpacked from base64 zip content under the bid
 * folder's "pixel" subfolder. For a pixel template, extra rows are added for each process node's
 * project nodes. IsUnderFolder checks every file path built from item data before it is used.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Xml;
using System.Data;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Newtonsoft.Json.Linq;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport
{
    public partial class ZTBFileImport
    {
        /// <summary>
        /// p_sBiaoShuDirPath is the bid folder whose "pixel" subfolder receives extracted files;
        /// the section, bidder and bidder name come from fields shared across the partial class.
        /// </summary>
        protected virtual void ImportTechFile(string p_sTechFilePath, string p_sBiaoShuDirPath)
        {
            // The existing open-bid record is looked up by section and bidder GUIDs, and the
            // header values below are written onto it.
            PingBiao_KaiBiaoTouBiao kbtbinfo = PingBiao_KaiBiaoTouBiao.QueryOne(ziEvalHelper.DBOperator, "",
                new DBCmdParameter() { Name = "BiaoDuanGuid", DataType = DbType.String, Value = m_sBiaoDuanGuid },
                new DBCmdParameter() { Name = "DanWeiGuid", DataType = DbType.String, Value = m_sDanWeiGuid });
            XmlReaderSettings m_xrs = new XmlReaderSettings();
            m_xrs.IgnoreWhitespace = true;
            // Fragment conformance lets the reader accept content that is not a single well-formed
            // document root.
            m_xrs.ConformanceLevel = ConformanceLevel.Fragment;
            using (XmlReader reader = XmlReader.Create(p_sTechFilePath, m_xrs))
            {
                reader.MoveToContent();
                // Scans forward to the first CID element and keeps its text; later header reading
                // resumes from wherever this scan stopped.
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "CID")
                    {
                        kbtbinfo.TouBiaoFanWeiCID = reader.ReadString();
                        break;
                    }
                }
                NameValueCollection CIDInfo = new NameValueCollection();
                reader.MoveToContent();
                // 文件头各项读到第一个 Item 为止（其后是各文件）
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "Item")
                        break;
                    CIDInfo.Add(reader.Name.ToString(), reader.ReadString());
                }
                // An absent or empty AuthorFileID takes the first branch instead of being looked
                // up as null.
                if (StringHelper.EmptyOrNull(CIDInfo["AuthorFileID"]))
                    kbtbinfo.UndertakingFileEncode = DESHelper.Decrypt(Config.DESKey, "");
                else
                    kbtbinfo.UndertakingFileEncode = DESHelper.Decrypt(Config.DESKey, CIDInfo["AuthorFileID"]);
                if (StringHelper.EmptyOrNull(CIDInfo["TenderingFileID"]))
                    kbtbinfo.BidFileEncode = DESHelper.Decrypt(Config.DESKey, "");
                else
                    kbtbinfo.BidFileEncode = DESHelper.Decrypt(Config.DESKey, CIDInfo["TenderingFileID"]);
                kbtbinfo.SoftWare = CIDInfo["EmcbName"];
                kbtbinfo.SoftWareVer = CIDInfo["EmcbVer"];
                kbtbinfo.SoftWareSign = CIDInfo["Signature"];
                // The header is saved before any Item is processed, so it persists even if a later
                // item throws.
                kbtbinfo.Update(ziEvalHelper.DBOperator);
                // On the first pass the header loop has left the reader on an Item start tag;
                // afterwards the reader sits on an Item end tag, so ReadToFollowing moves on to
                // the next Item.
                while ((reader.NodeType == XmlNodeType.Element && reader.Name == "Item") || reader.ReadToFollowing("Item"))
                {
                    Dictionary<string, string> dictItem = new Dictionary<string, string>();
                    while (reader.Read())
                    {
                        // Child tags of one Item become dictionary entries; a repeated tag name
                        // within an Item makes Dictionary.Add throw.
                        if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Item")
                            break;
                        dictItem.Add(reader.Name, reader.ReadString());
                    }
                    // FileID must be present as a tag, or the indexer throws KeyNotFoundException;
                    // only an empty value gets a fresh GUID.
                    string sFileID = StringHelper.Get(dictItem["FileID"]);
                    if (StringHelper.EmptyOrNull(sFileID)) //当FileID为""，则新产生一个guid
                    {
                        sFileID = Guid.NewGuid().ToString();
                    }
                    string sEmcsFilePath = "";
                    //判断文件是否是pixel版，如果是则解压后保存
                    if (dictItem["FileType"].StartsWith(".pixel"))
                    {
                        // An item with Bin carries the zip inline; without it, FileContent names a
                        // file already under the pixel folder.
                        string sPixelDirPath = Path.Combine(p_sBiaoShuDirPath, "pixel");
                        if (dictItem.ContainsKey("Bin"))
                        {
                            string sTempPixelFilePath = Path.Combine(sPixelDirPath, sFileID + ".zip");
                            string sUnzipDirPath = Path.Combine(sPixelDirPath, sFileID.Trim());
                            // Both the zip path and the unzip folder are built from FileID, so
                            // they are checked to stay inside the pixel folder before any write.
                            if (!IsUnderFolder(sTempPixelFilePath, sPixelDirPath) || !IsUnderFolder(sUnzipDirPath, sPixelDirPath))
                            {
                                throw new InvalidDataException("Invalid FileID: " + sFileID);
                            }
                            if (File.Exists(sTempPixelFilePath))
                            {
                                File.Delete(sTempPixelFilePath);
                            }
                            byte[] bnPixelContent = Convert.FromBase64String(dictItem["Bin"]);
                            File.WriteAllBytes(sTempPixelFilePath, bnPixelContent);
                            if (dictItem.ContainsKey("FileContent") && !StringHelper.EmptyOrNull(dictItem["FileContent"])
                                && IsUnderFolder(dictItem["FileContent"], sPixelDirPath) && File.Exists(dictItem["FileContent"]))
                            {
                                File.Delete(dictItem["FileContent"]);//临时文件：解压文件写入的临时目录
                            }

                            ZipFile m_zip = new ZipFile();
                            m_zip.UnZip(ZipFile.UnzipType.ToNewDirctory, new string[] { sTempPixelFilePath });
                            // The extracted file is expected in a folder named after the FileID;
                            // the first file listed there is used, and an empty folder throws
                            // here.
                            sEmcsFilePath = Directory.GetFiles(sUnzipDirPath)[0];
                            File.Delete(sTempPixelFilePath);//临时文件：pixel版压缩包
                        }
                        else
                        {
                            // Path.Combine returns FileContent unchanged when it is rooted, so the
                            // check below is what keeps it inside the pixel folder.
                            sEmcsFilePath = Path.Combine(sPixelDirPath, dictItem["FileContent"]); //FileContent:文件相对路径
                            if (!IsUnderFolder(sEmcsFilePath, sPixelDirPath))
                            {
                                throw new InvalidDataException("Invalid FileContent: " + dictItem["FileContent"]);
                            }
                        }
                        //如果是模板文件，则为每个流程节点对应的工程节点写入技术文件记录
                        if (dictItem["FileType"].ToString() == ".pixeltemplate")
                        {
                            XmlDocument xmlDoc = new XmlDocument();
                            xmlDoc.Load(sEmcsFilePath);
                            XmlNode procNode = xmlDoc.SelectSingleNode("/EMC/PROCS");
                            // Without a PROCS node, continue moves to the next Item, so no row
                            // from the code after this block is written for this one.
                            if (procNode == null)
                            {
                                continue;
                            }

                            try
                            {
                                // Each process node is matched by its Code attribute against every
                                // PROJECT node, and each match becomes its own row; one object is
                                // reused and given a new Guid before each insert.
                                foreach (XmlNode nd in procNode.ChildNodes)
                                {
                                    string strCode = nd.Attributes["Code"].Value;
                                    PingBiao_TB_TechFile tbProcFile = new PingBiao_TB_TechFile();
                                    foreach (XmlNode nChild in xmlDoc.SelectNodes("/EMC/PROJECT"))
                                    {
                                        if (nChild.Attributes["Code"].Value != strCode)
                                        {
                                            continue;
                                        }
                                        tbProcFile.Guid = Guid.NewGuid().ToString();
                                        tbProcFile.Org = m_sDanWeiName;
                                        tbProcFile.Type = dictItem["FileType"];
                                        tbProcFile.BiaoDuanGuid = m_sBiaoDuanGuid;
                                        tbProcFile.DWGuid = m_sDanWeiGuid;
                                        tbProcFile.TenderRoot = tbProcFile.Guid;
                                        tbProcFile.Code = nChild.Attributes["Code"].Value;
                                        tbProcFile.Path = nChild.Attributes["Path"].Value;
                                        // A missing Hashcode attribute is stored as an empty hash
                                        // instead of throwing.
                                        if (nChild.Attributes["Hashcode"] == null)
                                        {
                                            tbProcFile.FileHash = "";
                                        }
                                        else
                                        {
                                            tbProcFile.FileHash = nChild.Attributes["Hashcode"].Value;
                                        }
                                        tbProcFile.Insert(ziEvalHelper.DBOperator);
                                    }
                                }
                            }
                            catch
                            {
                            }

                        }
                    }
                    // Every Item that reaches this point gets one row, whatever its file type;
                    // sEmcsFilePath is still empty for non-pixel items.
                    PingBiao_TB_TechFile tbTechFile = new PingBiao_TB_TechFile();
                    tbTechFile.Guid = Guid.NewGuid().ToString();
                    tbTechFile.BiaoDuanGuid = m_sBiaoDuanGuid;
                    tbTechFile.DWGuid = m_sDanWeiGuid;
                    tbTechFile.Org = m_sDanWeiName;
                    tbTechFile.Type = dictItem["FileType"].ToString();
                    // TenderRoot points to the row's own Guid.
                    tbTechFile.TenderRoot = tbTechFile.Guid;
                    tbTechFile.Path = dictItem["Path"];
                    if (dictItem.ContainsKey("Status"))
                    {
                        tbTechFile.Status = dictItem["Status"];
                    }
                    if (dictItem.ContainsKey("ChuangJianBiaoShi"))
                    {
                        tbTechFile.CreateType = dictItem["ChuangJianBiaoShi"];
                    }
                    if (dictItem.ContainsKey("Hashcode") && !StringHelper.EmptyOrNull(dictItem["Hashcode"]))
                    {
                        tbTechFile.FileHash = dictItem["Hashcode"].ToString();
                    }
                    // Removes the application base directory from the stored path, so files under
                    // it are recorded relative to it.
                    tbTechFile.FilePath = sEmcsFilePath.Replace(AppDomain.CurrentDomain.BaseDirectory, "");
                    tbTechFile.Insert(ziEvalHelper.DBOperator);
                }
            }
        }

        private static bool IsUnderFolder(string p_sPath, string p_sFolder)
        {
            // A trailing separator is forced so a sibling such as "pixel2" does not pass as under
            // "pixel". Example: folder "C:\b\pixel" becomes "C:\b\pixel\"; path
            // "C:\b\pixel\..\x.zip" resolves to "C:\b\x.zip" and fails. The comparison ignores
            // case.
            string sFolder = Path.GetFullPath(p_sFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(p_sPath).StartsWith(sFolder, StringComparison.OrdinalIgnoreCase);
        }
    }
}
