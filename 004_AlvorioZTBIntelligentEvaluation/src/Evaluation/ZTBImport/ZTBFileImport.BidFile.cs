using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections.Specialized;

using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.DataBase;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Entity;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport
{
    public partial class ZTBFileImport
    {
        /************************* 方法 *************************/

#if ZTBIMPORT_OLD
        // 旧版本的三个方法：ZTBFileImport.TenderXml.cs 有与实体类相符的同名方法，此处不参与编译
        /// <summary>
        /// 初始化投标文件中的评分标准节点
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual PingBiao_PFD InitReadPFDInfo(XmlNode node)
        {
            PingBiao_PFD pFD = null;

            do
            {
                // 读取正式评标/试评标标识
                pFD = new PingBiao_PFD();
                // 设置试评标标识
                pFD.SetTest(CommonFunctions.GetAttributeName(node, "IsTestBid", ""));
            } while (false);

            // Every call makes a new GUID, so reading the same node twice gives two separate
            // scoring records.
            pFD.SetGUID(Guid.NewGuid().ToString());
            pFD.SetBiaoDuanGUID(m_sBiaoDuanGuid);

            pFD.SetBiaoDuanName(CommonFunctions.GetAttributeName(node, "BDMC", ""));

            // Score attributes that are missing default to the text "0" and are stored as strings.
            // Here buildType defaults to "web" and IsCalTaskTotalScore defaults to "True".
            pFD.SetECO(CommonFunctions.GetAttributeName(node, "Eval_Eco_Score", "0"));
            pFD.SetTECH(CommonFunctions.GetAttributeName(node, "Eval_Tech_Score", "0"));
            pFD.SetKPPF(CommonFunctions.GetAttributeName(node, "Eval_Score", "0"));
            pFD.SetTbrGuid(CommonFunctions.GetAttributeName(node, "TBR_GUID", ""));

            pFD.SetZGPBJG(CommonFunctions.GetAttributeName(node, "Eval_Result", ""));
            pFD.SetPFSM(CommonFunctions.GetAttributeName(node, "Eval_Desc", ""));
            pFD.SetBuildWay(CommonFunctions.GetAttributeName(node, "buildType", "web"));
            pFD.SetStartScore(CommonFunctions.GetAttributeName(node, "BeginScore", "0"));
            pFD.SetIndexBusinessSource(CommonFunctions.GetAttributeName(node, "DefaultBusinessSource", ""));
            pFD.SetIndexTechnologySource(CommonFunctions.GetAttributeName(node, "DefaultTechnologySource", ""));
            pFD.SetIndexPriceSource(CommonFunctions.GetAttributeName(node, "DefaultPriceSource", ""));
            pFD.SetIndexTaskScoreSource(CommonFunctions.GetAttributeName(node, "IndexTaskScoreSource", ""));
            pFD.SetEvalWay(CommonFunctions.GetAttributeName(node, "EvalType", ""));
            pFD.SetIsJoinSummarize(CommonFunctions.GetAttributeName(node, "IsCalTaskTotalScore", "True"));
            // Desc becomes an empty string when the attribute is missing, and otherwise takes its
            // value.
            if ((node.Attributes["Desc"] != null) && !string.IsNullOrEmpty(node.Attributes["Desc"].Value))
                pFD.SetDesc(node.Attributes["Desc"].Value);
            else
                pFD.SetDesc(node.Attributes["Desc"] == null ? "" : node.Attributes["Desc"].Value);
            return pFD;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void ImportFeiBiaoReason(string p_sTech_ZbFilePath)
        {
            XmlNodeList nodeList = null;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(p_sTech_ZbFilePath);
            nodeList = (XmlNodeList)xmlDoc.SelectNodes("//PSaveData/RejectToggles/RejectToggle");

            // All rejection clauses of the section are cleared before the new ones are inserted,
            // so importing again replaces the clauses instead of adding duplicates.
            ziEvalHelper.ClearFeiBiaoTiaoKuanById(m_sBiaoDuanGuid);

            if (0 != nodeList.Count)
            {
                for (int i = 0; i < nodeList.Count; ++i)
                {
                    PingBiao_ZB_FBTK zb_FBTK = new PingBiao_ZB_FBTK();

                    zb_FBTK.SetGUID(Guid.NewGuid().ToString());

                    zb_FBTK.SetBiaoDuanGUID(m_sBiaoDuanGuid);

                    // Each RejectToggle must have both Des and Detail attributes. If one is
                    // missing, a NullReferenceException is thrown part-way, and the clauses
                    // inserted before it stay in place.
                    zb_FBTK.SetTagName(nodeList[i].Attributes["Des"].Value);
                    zb_FBTK.SetTagContent(nodeList[i].Attributes["Detail"].Value);

                    zb_FBTK.Insert(ziEvalHelper.GetDBOperateBase());
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void ImportZBInfoMx(string p_sTech_ZbFilePath)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(p_sTech_ZbFilePath);

            foreach (XmlNode xmlNode in (XmlNodeList)xmlDoc.SelectNodes("//PSaveData/Evaluation/Task_Tag"))
            {
            }
        }

#endif

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void ImportTBFile(string p_sTBFilePath)
        {
            // 解压缩文件
            if (!FunctionsAboutFileSystem.IsFileExist(p_sTBFilePath))
                throw (new Exception("不存在的TB文件路径:" + p_sTBFilePath));

            // 1. 解压zip
            string destPath = m_sRootDirPath + @"User_Share1\";
            // The work folder is deleted and created again on every import, so no files from an
            // earlier bid are left in it.
            if (FunctionsAboutFileSystem.IsDirExist(destPath))
                Directory.Delete(destPath, true);
            Directory.CreateDirectory(destPath);

            // 作用：取得唯一标识
            string tbecoGuidXmlPath = "";
            string tbtechGuidXmlPath = "";
            string biaoshuFilePath = "";
            // The three paths are only built from fixed names under destPath. Whether each file
            // really exists is checked later, on its own.
            SeparateTBFile(p_sTBFilePath, destPath, out tbecoGuidXmlPath, out tbtechGuidXmlPath, out biaoshuFilePath);

            // 导入techecozb.xml的内容
            ImportTechFile(tbtechGuidXmlPath, biaoshuFilePath);

            // 作用：取得TBR_GUID
            if (FunctionsAboutFileSystem.IsFileExist(tbtechGuidXmlPath))
            {
                XmlDocument xmlDoc2 = new XmlDocument();
                xmlDoc2.Load(tbtechGuidXmlPath);

                // If the lookup or the update throws, for example because no bidder record
                // matches, the exception is swallowed. The import still counts as done, but the
                // bid file path is not stored.
                try
                {
                    // TBR_GUID is read as a child of the first child of the document's first node.
                    // With the XML branch's output, that first child is the RETECHZB element.
                    string tbrGuid = FunctionsAboutXML.ReadXMLNodeContentString(xmlDoc2.ChildNodes[0].ChildNodes[0].SelectSingleNode("TBR_GUID"));

                    // The bidder record is matched on the current tender's ztb_guid together with
                    // the bidder GUID read from the file.
                    PingBiao_KaiBiaoTouBiao kaiBiaoTouBiao = PingBiao_KaiBiaoTouBiao.QueryOne(ziEvalHelper.GetDBOperateBase(), "", new DBCmdParameter("ztb_guid", CommonFunctions.ObjectToString(ziEvalHelper.GetConstStruct().ztb_guid)), new DBCmdParameter("tbr_guid", CommonFunctions.ObjectToString(tbrGuid)));
                    kaiBiaoTouBiao.SetBiaoShuPath(biaoshuFilePath);
                    kaiBiaoTouBiao.Update(ziEvalHelper.GetDBOperateBase());
                }
                catch
                {
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void SeparateTBFile(string p_sTBFilePath, string TempPath, out string Eco_TbFilePath, out string Tech_TbFilePath, out string BiaoShuFilePath)
        {
            Eco_TbFilePath = "";
            Tech_TbFilePath = "";
            BiaoShuFilePath = "";

            byte[] b = new byte[2];

            // 判断是否为无加密能标
            // 无加密能标：TB文件其实为zip格式       
            using (FileStream fs = File.OpenRead(p_sTBFilePath))
            {
                // A file shorter than two bytes leaves the unread bytes at zero, so it fails the
                // zip check and goes to the XML branch.
                fs.Read(b, 0, 2);
            }

            // 处理无密码能标
            if (b[0] == 0x50 && b[1] == 0x4B)
            {
                // 无加密TB文件   解压出ut_techecozb.xml  与 ZTBFile.tb
                Common.ZipFile.UnZipFile(p_sTBFilePath, TempPath, "");

                // Both the zip branch and the XML branch put the technical part at the same path,
                // so ImportTBFile can read TBR_GUID from either kind of bid file.
                Tech_TbFilePath = TempPath + @"UT_TechEcoZB.xml";
                BiaoShuFilePath = TempPath + @"ZTBFile.tb";
                // The economic path differs from the technical one only by case, so on a
                // case-insensitive file system both names point at the same extracted file.
                Eco_TbFilePath = TempPath + @"ut_techecozb.xml";
            }
            else
            {
                // 否，处理加密能表
                // 加密能标：TB文件其实为Xml格式
                Eco_TbFilePath = TempPath+ @"ZTBFILE.xml";

                // 判断文件是否存在
                if (FunctionsAboutFileSystem.IsFileExist(Eco_TbFilePath))
                    FunctionsAboutFileSystem.DeleteFile(Eco_TbFilePath);

                // 分离XML
                Tech_TbFilePath = TempPath + @"UT_TechEcoZB.xml";
                if (FunctionsAboutFileSystem.IsFileExist(Tech_TbFilePath))
                    FunctionsAboutFileSystem.DeleteFile(Tech_TbFilePath);

                XmlReaderSettings setting = new XmlReaderSettings();
                // Fragment conformance lets the reader accept input that is not a single
                // well-formed document.
                setting.ConformanceLevel = ConformanceLevel.Fragment;
                setting.IgnoreWhitespace = true;
                setting.IgnoreComments = true;

                XmlTextWriter writer = new XmlTextWriter(Eco_TbFilePath, Encoding.UTF8);

                XmlTextWriter writerForTechZb = new XmlTextWriter(Tech_TbFilePath, Encoding.UTF8);
                try
                {
                    // 步骤：分离两个XML

                    using (XmlReader reader = XmlReader.Create(p_sTBFilePath, setting))
                    {

                        while (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                if (reader.Name == "ZTBFILE")
                                {
                                    string parentName = reader.Name;
                                    System.Collections.Specialized.NameValueCollection attris = new System.Collections.Specialized.NameValueCollection();
                                    while (reader.MoveToNextAttribute())
                                    {
                                        var atrName = reader.Name;
                                        var atrValue = reader.Value;
                                        attris.Add(atrName, atrValue);
                                    }
                                    writer.WriteStartElement("ZTBFILE");
                                    writerForTechZb.WriteStartElement("ZTBFILE");
                                    // Each output root gets an attribute named ZTBFILE with the
                                    // value ZTBFILE before the copied attributes, so a source
                                    // attribute of that name would be written twice.
                                    writer.WriteAttributeString(parentName, parentName);
                                    writerForTechZb.WriteAttributeString(parentName, parentName);
                                    foreach (string key in attris.Keys)
                                    {
                                        writerForTechZb.WriteAttributeString(key, attris[key]);

                                        writer.WriteAttributeString(key, attris[key]);
                                    }
                                }

                                if (reader.Name == "RETECHZB")
                                {
                                    // ReadSubtree copies the whole RETECHZB element into the
                                    // technical file and leaves the outer reader at its end
                                    // element, so its children are not matched again.
                                    writerForTechZb.WriteNode(reader.ReadSubtree(), true);

                                    // A second reader walks the whole source again so that every
                                    // REPORTE element is also written into the technical file,
                                    // wherever it sits.
                                    using (XmlReader reader2 = XmlReader.Create(p_sTBFilePath, setting))
                                    {
                                        while (reader2.Read())
                                        {
                                            if (reader2.Name == "REPORTE")
                                            {
                                                writerForTechZb.WriteNode(reader2.ReadSubtree(), true);
                                            }
                                        }
                                    }

                                    // This closes the technical file's ZTBFILE root. The file only
                                    // ends up complete if RETECHZB is present.
                                    writerForTechZb.WriteEndElement();
                                }
                                else if (reader.Name == "REPORTE")
                                {
                                    // The economic file gets only the REPORTE element under its
                                    // ZTBFILE root, and the next line closes that root.
                                    writer.WriteNode(reader.ReadSubtree(), true);
                                    writer.WriteEndElement();
                                }
                            }

                        }
                    }
                }
                catch (System.Exception exp)
                {
                    throw exp;
                }
                finally
                {
                    // The writers are closed even when the split fails, so the output files are
                    // released and the next import can delete them.
                    if (writer != null)
                        writer.Close();
                    if (writerForTechZb != null)
                        writerForTechZb.Close();
                }
            }
        }
    }
}
