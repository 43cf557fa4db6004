/*
 * Parses the bid-evaluation-method XML held in m_sBFContent and maps its sections onto PingBiao_*
 * entity objects for the section identified by m_sBiaoDuanGuid. ImportPBBFSetting loads the text
 * into an XmlDocument, takes the TB root and walks its direct children. For each child it picks
 * one branch by probing for a marker child element in a fixed else-if order. Each branch walks one
 * or two further levels of children and copies element text, attributes or InnerXml into entity
 * fields. It reads shared instance state such as the module ids, the project record guid and the
 * bQXBData configuration lists. The entity built from the src_clsPB_Config_PBBF section is stored
 * in m_PBBFModel, so m_sBFContent and those fields must be populated before the call.
 */
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.DataBase.BLL;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.DataBase.IBLL;
using Alvorio.ZTBIntelligentEvaluation.Evaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBCheck;
using Alvorio.ZTBIntelligentEvaluation.FileHandler;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Xml;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport
{
    /// <summary>
    /// 投标文件XML导入
    /// </summary>
    public partial class ZTBFileImport
    {
        /// <summary>
        /// 导入评标办法
        /// </summary>
        /// <param name="p_sTech_ZbFilePath"></param>
        protected virtual void ImportPBBFSetting(string p_sTech_ZbFilePath)
        {
            // The whole method is parsed in memory from m_sBFContent; p_sTech_ZbFilePath is not
            // opened here, it is only copied onto the method-level and calculation-description
            // entities.
            XmlDocument xmlDoc = new XmlDocument();

            // LoadXml throws XmlException when m_sBFContent is not well-formed XML, in which case
            // none of the sections below is read and m_PBBFModel is left as it was.
            xmlDoc.LoadXml(m_sBFContent);

            // Because the query runs on the document itself, it only matches when the root element
            // is named TB; any other root yields null.
            XmlNode xmlNode = xmlDoc.SelectSingleNode("TB");   // 评标办法投标文件格式中，最开始节点为TB

            // With no TB root the method returns without assigning m_PBBFModel or creating any
            // entity.
            if (xmlNode != null)
            {
                // Each direct child of TB is one section. The chain below chooses a single branch
                // for it by testing, in order, whether the section contains a given marker child
                // element; sections matching none of the markers are ignored.
                foreach (XmlNode item in xmlNode.ChildNodes)
                {
                    // The section holding src_clsPB_Config_PBBF describes the method itself. All
                    // of its children write into one shared PingBiao_Parameter, so the info child
                    // and the content child both contribute fields to the same object.
                    if (item.SelectSingleNode("src_clsPB_Config_PBBF") != null)        // 评标办法基本信息
                    {
                        PingBiao_Parameter entity_par = new PingBiao_Parameter();
                        // SelectSingleNode on each child looks one level further down, so the
                        // expected shape is TB / section / child / marker element.
                        foreach (XmlNode nodes in item.ChildNodes)
                        {
                            if (nodes.SelectSingleNode("src_clsMetaObj_ObjTreeKindNode") != null)   // 评标办法信息
                            {
                                // A new GUID is generated on every import, so importing the same
                                // file twice yields two different SectionGuid values.
                                entity_par.SectionGuid = Guid.NewGuid().ToString();
                                entity_par.BiaoDuanGuid = m_sBiaoDuanGuid;
                                // ParVersion 1, IsDefault 0 and IsLibrary 0 are fixed for an
                                // imported method. ParLevel 1 sets this top-level record apart
                                // from the level 4 calculation description and the level 5 step
                                // records built further down.
                                entity_par.ParVersion = 1;
                                entity_par.Tech_ZbFilePath = p_sTech_ZbFilePath;
                                // The record guid and id come from the project this importer is
                                // creating, not from the XML.
                                entity_par.Tech_BidOpenRecordGuid = this.newProjectRecordGuid;
                                entity_par.Tech_BidOpenRecordName = this.NewProjectId;
                                // The four text fields come from ObjName, ObjName_ID, Memo and
                                // Content under the same src_clsMetaObj_ObjTreeKindNode element;
                                // each lookup repeats the SelectSingleNode call.
                                entity_par.C_ParName = CommonFunctions.GetNodeInnerText(nodes.SelectSingleNode("src_clsMetaObj_ObjTreeKindNode").SelectSingleNode("ObjName"));
                                entity_par.C_ParID = CommonFunctions.GetNodeInnerText(nodes.SelectSingleNode("src_clsMetaObj_ObjTreeKindNode").SelectSingleNode("ObjName_ID"));
                                entity_par.C_Description = CommonFunctions.GetNodeInnerText(nodes.SelectSingleNode("src_clsMetaObj_ObjTreeKindNode").SelectSingleNode("Memo"));
                                entity_par.C_Content = CommonFunctions.GetNodeInnerText(nodes.SelectSingleNode("src_clsMetaObj_ObjTreeKindNode").SelectSingleNode("Content"));

                                entity_par.IsDefault = 0;
                                entity_par.ModuleId = m_sModuleTempId;
                                entity_par.SubModuleId = m_sSubModuleTempId;
                                entity_par.IsLibrary = 0;
                                entity_par.ParLevel = 1;
                            }
                            else if (nodes.SelectSingleNode("src_clsPB_Config_PBBF") != null)   // 评标办法内容
                            {
                                // These two assignments repeat the ones in the info branch, so the
                                // project link is still set when a file has the content child but
                                // no src_clsMetaObj_ObjTreeKindNode child.
                                entity_par.Tech_BidOpenRecordGuid = this.newProjectRecordGuid;
                                entity_par.Tech_BidOpenRecordName = this.NewProjectId;
                                // Tech_Name and the two PBZLBC field lists are taken from
                                // attributes of the child element itself, with string.Empty passed
                                // as the default argument.
                                entity_par.Tech_Name = CommonFunctions.GetAttributeName(nodes, "Tech_Name", string.Empty);
                                entity_par.C_PBZLBCFields = CommonFunctions.GetAttributeName(nodes, "C_PBZLBCFields", string.Empty);
                                entity_par.C_PBZLBCFieldNames = CommonFunctions.GetAttributeName(nodes, "C_PBZLBCFieldNames", string.Empty);
                            }
                        }


                        // This object is what later code sees as the imported method. If TB holds
                        // several such sections, the last one processed is what remains.
                        m_PBBFModel = entity_par;
                    }
                    else if (item.SelectSingleNode("src_ciState13List") != null)   // 评审信息表头
                    {
                        // The review-header section has two kinds of children. Those containing
                        // Table elements describe header tables, and those containing RowCount
                        // carry a row count plus grouped column cells.
                        foreach (XmlNode nodes in item.ChildNodes)
                        {
                            if (nodes.SelectSingleNode("Table") != null)    // 评审信息表头
                            {
                                // SelectNodes returns every Table child, so one entity is built
                                // per table element in document order.
                                foreach (XmlNode nods in nodes.SelectNodes("Table"))
                                {
                                    // The object is a PingBiao_PS214 held through the
                                    // PingBiao_Parameter type, so only members visible on
                                    // PingBiao_Parameter are set through this variable.
                                    PingBiao_Parameter entity_par = new PingBiao_PS214();

                                    // TableName is read with a direct InnerText call, so a Table
                                    // without a TableName element throws NullReferenceException.
                                    // The same applies to the nOrderByBF and Tech_PSBFOrder
                                    // lookups below.
                                    entity_par.Tech_TableName = nods.SelectSingleNode("TableName").InnerText;
                                    //读取配置数据表
                                    string nOrderBy = "-100";
                                    // nOrderBy is filled from the nOrderByBF element and
                                    // nOrderByBF from the Tech_PSBFOrder element; each keeps the
                                    // text -100 when its element is empty.
                                    string nOrderByBF = "-100";
                                    if (string.IsNullOrEmpty(nods.SelectSingleNode("nOrderByBF").InnerText) == false)
                                    {
                                        nOrderBy = nods.SelectSingleNode("nOrderByBF").InnerText;
                                    }
                                    if (string.IsNullOrEmpty(nods.SelectSingleNode("Tech_PSBFOrder").InnerText) == false)
                                    {
                                        nOrderByBF = nods.SelectSingleNode("Tech_PSBFOrder").InnerText;
                                    }
                                    // Convert.ToInt32 throws FormatException for non-numeric text.
                                    // For example, an empty Tech_PSBFOrder element gives -100 and
                                    // the text 3 gives 3.
                                    entity_par.Tech_PSBFOrder = Convert.ToInt32(nOrderByBF);
                                    // Contains is an ordinal, case-sensitive substring test, so a
                                    // table name such as abc_tb_tt_id_1 also matches. A match gets
                                    // order 9, replacing whatever came from Tech_PSBFOrder.
                                    if (entity_par.Tech_TableName.Contains("tb_tt_id"))
                                    {
                                        entity_par.Tech_PSBFOrder = 9;
                                    }


                                    // Only the first Columns element is read, and each of its
                                    // children is one column name/value pair. When there is no
                                    // Columns element the indexer yields null and the foreach
                                    // throws NullReferenceException.
                                    foreach (XmlNode node in nods.SelectNodes("Columns")[0])
                                    {
                                        // Pairs are matched on the exact ColumnName text; names
                                        // other than the four handled here are skipped.
                                        if (node.SelectSingleNode("ColumnName").InnerText.ToString() == "C_ParName")
                                        {
                                            entity_par.C_ParName = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("ColumnValue"));
                                            //读取配置数据表
                                            if (string.IsNullOrEmpty(bQXBData.config_data.NoBf_Param.FirstOrDefault(x => x.C_ParName == entity_par.C_ParName)?.C_ColumnValue) == false)
                                            {
                                                // int.Parse throws FormatException when the
                                                // configured C_ColumnValue is not an integer. The
                                                // list is searched a second time here with the same
                                                // predicate as the test above.
                                                entity_par.nOrderBy = int.Parse(bQXBData.config_data.NoBf_Param.FirstOrDefault(x => x.C_ParName == entity_par.C_ParName)?.C_ColumnValue);
                                            }
                                            else if (nOrderBy == "-100" && string.IsNullOrEmpty(bQXBData.config_data.Bf_Param.FirstOrDefault(x => x.C_ParName == entity_par.C_ParName)?.C_ColumnValue) == false)
                                            {
                                                entity_par.nOrderBy = int.Parse(bQXBData.config_data.Bf_Param.FirstOrDefault(x => x.C_ParName == entity_par.C_ParName)?.C_ColumnValue);
                                            }
                                            else
                                            {
                                                // This branch is reached when no configuration entry
                                                // applies, so the result is the table's nOrderByBF
                                                // text or the -100 default.
                                                entity_par.nOrderBy = Convert.ToInt32(nOrderBy);
                                            }
                                        }
                                        else if (node.SelectSingleNode("ColumnName").InnerText.ToString() == "C_ParName_Field")
                                        {
                                            entity_par.C_ParName_Field = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("ColumnValue"));
                                        }
                                        else if (node.SelectSingleNode("ColumnName").InnerText.ToString() == "Tech_CardId")
                                        {
                                            entity_par.Tech_CardId = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("ColumnValue"));
                                        }
                                        else if (node.SelectSingleNode("ColumnName").InnerText.ToString() == "C_Description")
                                        {
                                            entity_par.C_Description = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("ColumnValue"));
                                        }
                                    }

                                    // BiaoDuanGuid is assigned after the column loop, so it is set
                                    // even when Columns contains no recognised pairs.
                                    entity_par.BiaoDuanGuid = m_sBiaoDuanGuid;
                                }
                            }
                            else if (nodes.SelectSingleNode("RowCount") != null)    // 被保荐人信息
                            {
                                // One PingBiao_BFSInfo is built per RowCount-bearing child.
                                // nOrderBy starts at -100 and keeps that value when no nOrderBy
                                // cell is present.
                                PingBiao_BFSInfo entity_BF = new PingBiao_BFSInfo();
                                entity_BF.nOrderBy = -100;
                                // Enumerating an XmlNode walks its child nodes, so this visits the
                                // RowCount element and the row groups beside it.
                                foreach (XmlNode node in nodes)
                                {
                                    if (node.Name == "RowCount")
                                    {
                                        // The count is stored as text and read through the parent,
                                        // so the first RowCount child supplies it.
                                        entity_BF.RowCount = nodes.SelectSingleNode("RowCount").InnerText;
                                    }
                                    else
                                    {
                                        // Every child that is not RowCount is treated as a group
                                        // of ColName/ColValue cells. A cell without ColName or
                                        // ColValue throws NullReferenceException.
                                        foreach (XmlNode nod in node)
                                        {
                                            if (nod.SelectSingleNode("ColName").InnerText == "Tech_CardId")
                                            {
                                                entity_BF.Tech_CardId = nod.SelectSingleNode("ColValue").InnerText;
                                            }
                                            else if (nod.SelectSingleNode("ColName").InnerText == "C_Description")
                                            {
                                                entity_BF.C_Description = nod.SelectSingleNode("ColValue").InnerText;
                                            }
                                            else if (nod.SelectSingleNode("ColName").InnerText == "C_ParName_Field")
                                            {
                                                entity_BF.C_ParName_Field = nod.SelectSingleNode("ColValue").InnerText;
                                            }
                                            else if (nod.SelectSingleNode("ColName").InnerText == "nOrderBy")
                                            {
                                                // Convert.ToInt32 throws FormatException when the
                                                // nOrderBy cell is empty or not a whole number, so
                                                // an order cell must hold an integer.
                                                entity_BF.nOrderBy = Convert.ToInt32(nod.SelectSingleNode("ColValue").InnerText);
                                            }
                                        }
                                        // This runs once per row group inside the else, so a child
                                        // holding only RowCount never gets the guid assigned.
                                        entity_BF.BiaoDuanGuid = m_sBiaoDuanGuid;
                                    }
                                }
                            }
                        }
                    }
                    else if (item.SelectSingleNode("src_cpList_Compute") != null && item.SelectSingleNode("*/src_clsMetaObj_Line") != null)   // 计算条款配置
                    {
                        foreach (XmlNode nodes in item.ChildNodes)
                        {
                            // A fresh PingBiao_CLTKPZ, typed as PingBiao_MetaObj, is created for
                            // each child before checking whether that child has a
                            // src_clsMetaObj_Line element.
                            PingBiao_MetaObj entity_Meta = new PingBiao_CLTKPZ();
                            if (nodes.SelectSingleNode("src_clsMetaObj_Line") != null)
                            {
                                // The ParentRowID of each line under src_clsMetaObj_Line picks the
                                // target field. A value of 1 fills C_ParName from ColName and 2
                                // fills C_ParName_Field; both copy the PSBFFBXG field and name
                                // lists. Other values only set the guid, and a line without
                                // ParentRowID throws NullReferenceException.
                                foreach (XmlNode node in nodes.SelectSingleNode("src_clsMetaObj_Line"))
                                {
                                    if (node.SelectSingleNode("ParentRowID").InnerText.ToString() == "1")
                                    {
                                        entity_Meta.C_ParName = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("ColName"));
                                        entity_Meta.C_PSBFFBXGFields = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("C_PSBFFBXGFields"));
                                        entity_Meta.C_PSBFFBXGNames = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("C_PSBFFBXGNames"));
                                    }
                                    else if (node.SelectSingleNode("ParentRowID").InnerText.ToString() == "2")
                                    {
                                        entity_Meta.C_ParName_Field = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("ColName"));
                                        entity_Meta.C_PSBFFBXGFields = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("C_PSBFFBXGFields"));
                                        entity_Meta.C_PSBFFBXGNames = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("C_PSBFFBXGNames"));
                                    }
                                    entity_Meta.BiaoDuanGuid = m_sBiaoDuanGuid;
                                }
                            }
                        }
                    }
                    else if (item.SelectSingleNode("src_cpList_Config_Para1") != null)  // 基本参数配置
                    {
                        // Each child of the base-parameter section gets its own
                        // PingBiao_Parameter, filled from the lines under its
                        // src_clsPB_Config_Base element.
                        foreach (XmlNode nodes in item.ChildNodes)
                        {
                            PingBiao_Parameter entity_par = new PingBiao_Parameter();
                            if (nodes.SelectSingleNode("src_clsPB_Config_Base") != null)
                            {
                                foreach (XmlNode node in nodes.SelectSingleNode("src_clsPB_Config_Base"))
                                {
                                    // A line with a ColName element goes through the first chain;
                                    // the ColValue chain is used only for lines lacking ColName.
                                    // In both chains the target field is chosen by comparing
                                    // entity_par.Tech_Name with C_JSPB, C_MAXPBTKS, C_SBPBR and
                                    // C_MAXCKBL.
                                    if (node.SelectSingleNode("ColName") != null)
                                    {
                                        if (entity_par.Tech_Name == "C_JSPB")
                                        {
                                            entity_par.C_JSPB = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("ColName"));
                                        }
                                        else if (entity_par.Tech_Name == "C_MAXPBTKS")
                                        {
                                            entity_par.C_MAXPBTKS = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("ColName"));

                                        }
                                        else if (entity_par.Tech_Name == "C_SBPBR")
                                        {
                                            entity_par.C_SBPBR = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("ColName"));

                                        }
                                        else if (entity_par.Tech_Name == "C_MAXCKBL")
                                        {
                                            entity_par.C_MAXCKBL = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("ColName"));

                                        }
                                    }
                                    else if (node.SelectSingleNode("ColValue") != null)
                                    {
                                        if (entity_par.Tech_Name == "C_JSPB")
                                        {
                                            entity_par.C_JSPB = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("ColValue"));
                                        }
                                        else if (entity_par.Tech_Name == "C_MAXPBTKS")
                                        {
                                            entity_par.C_MAXPBTKS = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("ColValue"));
                                        }
                                        else if (entity_par.Tech_Name == "C_SBPBR")
                                        {
                                            entity_par.C_SBPBR = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("ColValue"));
                                        }
                                        else if (entity_par.Tech_Name == "C_MAXCKBL")
                                        {
                                            entity_par.C_MAXCKBL = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("ColValue"));
                                        }
                                    }
                                    // The guid is assigned per line, so it is set whenever
                                    // src_clsPB_Config_Base has at least one child.
                                    entity_par.BiaoDuanGuid = m_sBiaoDuanGuid;
                                }
                            }
                        }
                    }
                    else if (item.SelectSingleNode("src_cpList_Config_Para2") != null)  // 计算参数配置
                    {
                        // The compute-parameter section follows the same shape as the base one:
                        // one PingBiao_Parameter per child, read from the lines under
                        // src_clsPB_Config_Compute.
                        foreach (XmlNode nodes in item.ChildNodes)
                        {
                            PingBiao_Parameter entity_par = new PingBiao_Parameter();
                            if (nodes.SelectSingleNode("src_clsPB_Config_Compute") != null)
                            {
                                foreach (XmlNode node in nodes.SelectSingleNode("src_clsPB_Config_Compute"))
                                {
                                    // Only lines whose ColName is C_QGF or C_QGDATATYPE are used.
                                    // C_QGF goes into C_ParName and C_QGDATATYPE into
                                    // C_ParName_Field, and each also copies its C_Format and
                                    // C_Roundset text. A line without ColName throws
                                    // NullReferenceException.
                                    if (node.SelectSingleNode("ColName").InnerText == "C_QGF")
                                    {
                                        entity_par.C_ParName = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("ColName"));
                                        entity_par.C_Format = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("C_Format"));
                                        entity_par.C_Roundset = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("C_Roundset"));
                                    }
                                    else if (node.SelectSingleNode("ColName").InnerText == "C_QGDATATYPE")
                                    {
                                        entity_par.C_ParName_Field = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("ColName"));
                                        entity_par.C_Format = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("C_Format"));
                                        entity_par.C_Roundset = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("C_Roundset"));
                                    }
                                    entity_par.BiaoDuanGuid = m_sBiaoDuanGuid;
                                }
                            }
                        }
                    }
                    else if (item.SelectSingleNode("src_cpList_PCMethodDescr") != null)     // 评标计算思路及程序配置
                    {
                        // The calculation-description section has two child shapes. A tree node
                        // describes the description itself and is read like the method info above,
                        // but with ParLevel 4. A method list supplies entries that become level 5
                        // PingBiao_PFD steps.
                        foreach (XmlNode nodes in item.ChildNodes)
                        {
                            PingBiao_Parameter entity_par = new PingBiao_Parameter();
                            if (nodes.SelectSingleNode("src_clsMetaObj_ObjTreeKindNode") != null)
                            {
                                // As in the method info branch, each import produces a new
                                // SectionGuid and stamps the current project record onto the
                                // entity.
                                entity_par.SectionGuid = Guid.NewGuid().ToString();
                                entity_par.BiaoDuanGuid = m_sBiaoDuanGuid;
                                entity_par.ParVersion = 1;
                                entity_par.Tech_ZbFilePath = p_sTech_ZbFilePath;
                                entity_par.Tech_BidOpenRecordGuid = this.newProjectRecordGuid;
                                entity_par.Tech_BidOpenRecordName = this.NewProjectId;
                                entity_par.C_ParName = CommonFunctions.GetNodeInnerText(nodes.SelectSingleNode("src_clsMetaObj_ObjTreeKindNode").SelectSingleNode("ObjName"));
                                entity_par.C_ParID = CommonFunctions.GetNodeInnerText(nodes.SelectSingleNode("src_clsMetaObj_ObjTreeKindNode").SelectSingleNode("ObjName_ID"));
                                entity_par.C_Description = CommonFunctions.GetNodeInnerText(nodes.SelectSingleNode("src_clsMetaObj_ObjTreeKindNode").SelectSingleNode("Memo"));
                                entity_par.C_Content = CommonFunctions.GetNodeInnerText(nodes.SelectSingleNode("src_clsMetaObj_ObjTreeKindNode").SelectSingleNode("Content"));
                                entity_par.ModuleId = m_sModuleTempId;
                                entity_par.SubModuleId = m_sSubModuleTempId;
                                entity_par.IsDefault = 0;
                                entity_par.IsLibrary = 0;
                                entity_par.ParLevel = 4;
                            }
                            else if (nodes.SelectSingleNode("src_clsMetaObj_Method") != null)
                            {
                                // SelectNodes returns every src_clsMetaObj_Method child, so one
                                // PingBiao_PFD is created per method entry in document order.
                                foreach (XmlNode node in nodes.SelectNodes("src_clsMetaObj_Method"))
                                {
                                    PingBiao_PFD entity_pfd = new PingBiao_PFD();
                                    entity_pfd.ModuleId = m_sModuleTempId;
                                    entity_pfd.SubModuleId = m_sSubModuleTempId;
                                    entity_pfd.IsDefault = 0;
                                    entity_pfd.IsLibrary = 0;
                                    entity_pfd.ParLevel = 5;
                                    // PBVariables comes from the attribute lookup for pq, with an
                                    // empty string passed as the default argument.
                                    entity_pfd.PBVariables = CommonFunctions.GetAttributeName(node, "pq", "");
                                    // The step order is parsed from the Name element, so Name must
                                    // hold an integer; for example, Name 2 gives nOrderBy 2. A
                                    // missing Name throws NullReferenceException and non-numeric
                                    // text throws FormatException.
                                    entity_pfd.nOrderBy = Convert.ToInt32(node.SelectSingleNode("Name").InnerText);
                                    // CptPoint, CptMethodDescr and Content map onto C_ParName,
                                    // C_Description and C_Content.
                                    entity_pfd.C_ParName = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("CptPoint"));
                                    entity_pfd.C_Description = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("CptMethodDescr"));
                                    entity_pfd.C_Content = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("Content"));

                                    entity_pfd.BiaoDuanGuid = m_sBiaoDuanGuid;
                                }
                            }
                        }
                    }
                    else if (item.SelectSingleNode("src_cpList_Config_GBParameter") != null)    // 系统参数配置
                    {
                        // Only the first child of the system-parameter section is walked, and each
                        // of its children yields one PingBiao_GBPARAMETER built from labelled
                        // groups.
                        foreach (XmlNode nodes in item.ChildNodes[0])
                        {
                            PingBiao_GBPARAMETER entity_par = new PingBiao_GBPARAMETER();
                            foreach (XmlNode node in nodes)
                            {
                                // Groups and their entries are matched on exact ColName text, so a
                                // label that differs in any character leaves the related fields
                                // unset. Each recognised group keeps its entries under ChildList,
                                // and a recognised group without ChildList makes the inner foreach
                                // throw NullReferenceException.
                                if (node.SelectSingleNode("ColName").InnerText == "系统基本信息")
                                {
                                    foreach (XmlNode nod in node.SelectSingleNode("ChildList"))
                                    {
                                        // Entries in this group fill InitBJFD, InitBJJZQZ, YXHY
                                        // and IsCheckScoreItem with raw text; no numeric parsing
                                        // happens here.
                                        if (nod.SelectSingleNode("ColName").InnerText == "初始化报价计算浮点数位数")
                                        {
                                            entity_par.InitBJFD = CommonFunctions.GetNodeInnerText(nod.SelectSingleNode("ColValue"));
                                        }
                                        else if (nod.SelectSingleNode("ColName").InnerText == "初始化报价修正默认权重")
                                        {
                                            entity_par.InitBJJZQZ = CommonFunctions.GetNodeInnerText(nod.SelectSingleNode("ColValue"));
                                        }
                                        else if (nod.SelectSingleNode("ColName").InnerText == "允许材料相混用")
                                        {
                                            entity_par.YXHY = CommonFunctions.GetNodeInnerText(nod.SelectSingleNode("ColValue"));
                                        }
                                        else if (nod.SelectSingleNode("ColName").InnerText == "是否校验部分得分项记录")
                                        {
                                            entity_par.IsCheckScoreItem = CommonFunctions.GetNodeInnerText(nod.SelectSingleNode("ColValue"));
                                        }
                                    }
                                }
                                else if (node.SelectSingleNode("ColName").InnerText == "系统QB打印")
                                {
                                    foreach (XmlNode nod in node.SelectSingleNode("ChildList"))
                                    {
                                        // Only the print-setting entry of this group is read, into
                                        // QBSeting.
                                        if (nod.SelectSingleNode("ColName").InnerText == "系统QB打印设置")
                                        {
                                            entity_par.QBSeting = CommonFunctions.GetNodeInnerText(nod.SelectSingleNode("ColValue"));
                                        }
                                    }
                                }
                                else if (node.SelectSingleNode("ColName").InnerText == "暗标字符")
                                {
                                    foreach (XmlNode nod in node.SelectSingleNode("ChildList"))
                                    {
                                        // The two entries of this group are stored as text in
                                        // CoorporateLab and StartLab.
                                        if (nod.SelectSingleNode("ColName").InnerText == "投标单位标签")
                                        {
                                            entity_par.CoorporateLab = CommonFunctions.GetNodeInnerText(nod.SelectSingleNode("ColValue"));
                                        }
                                        else if (nod.SelectSingleNode("ColName").InnerText == "投标单位标识")
                                        {
                                            entity_par.StartLab = CommonFunctions.GetNodeInnerText(nod.SelectSingleNode("ColValue"));
                                        }
                                    }
                                }
                                else if (node.SelectSingleNode("ColName").InnerText == "暗标扫描")
                                {
                                    foreach (XmlNode nod in node.SelectSingleNode("ChildList"))
                                    {
                                        // The scan group supplies start and end keywords, a count
                                        // and a threshold, stored as text in StartLab, EndLab,
                                        // maxPageNum and SplitLimit.
                                        if (nod.SelectSingleNode("ColName").InnerText == "暗标扫描开始关键词")
                                        {
                                            entity_par.StartLab = CommonFunctions.GetNodeInnerText(nod.SelectSingleNode("ColValue"));
                                        }
                                        else if (nod.SelectSingleNode("ColName").InnerText == "暗标扫描结束关键词")
                                        {
                                            entity_par.EndLab = CommonFunctions.GetNodeInnerText(nod.SelectSingleNode("ColValue"));
                                        }
                                        else if (nod.SelectSingleNode("ColName").InnerText == "暗标扫描个数")
                                        {
                                            entity_par.maxPageNum = CommonFunctions.GetNodeInnerText(nod.SelectSingleNode("ColValue"));
                                        }
                                        else if (nod.SelectSingleNode("ColName").InnerText == "相似度阈值")
                                        {
                                            entity_par.SplitLimit = CommonFunctions.GetNodeInnerText(nod.SelectSingleNode("ColValue"));
                                        }
                                    }
                                }
                                else if (node.SelectSingleNode("ColName").InnerText == "签章批量打印")
                                {
                                    foreach (XmlNode nod in node.SelectSingleNode("ChildList"))
                                    {
                                        // The signature-printing entries supply
                                        // Tech_AfterSignDirPath and PrintName as text.
                                        if (nod.SelectSingleNode("ColName").InnerText == "投递签章息文件")
                                        {
                                            entity_par.Tech_AfterSignDirPath = CommonFunctions.GetNodeInnerText(nod.SelectSingleNode("ColValue"));

                                        }
                                        else if (nod.SelectSingleNode("ColName").InnerText == "打印设备名称")
                                        {
                                            entity_par.PrintName = CommonFunctions.GetNodeInnerText(nod.SelectSingleNode("ColValue"));

                                        }
                                    }
                                }
                                else if (node.SelectSingleNode("ColName").InnerText == "汇总表顺序")
                                {
                                    foreach (XmlNode nod in node.SelectSingleNode("ChildList"))
                                    {
                                        // HZBPX holds the summary-table order configuration
                                        // exactly as written in ColValue.
                                        if (nod.SelectSingleNode("ColName").InnerText == "汇总表顺序配置")
                                        {
                                            entity_par.HZBPX = CommonFunctions.GetNodeInnerText(nod.SelectSingleNode("ColValue"));
                                        }
                                    }
                                }
                            }
                            // The guid is assigned once per PingBiao_GBPARAMETER, after all of its
                            // groups are read.
                            entity_par.BiaoDuanGuid = m_sBiaoDuanGuid;
                        }
                    }
                    else if (item.SelectSingleNode("src_cpList_PBBFXCmpPsjgDisp") != null)  // 评标办法详情中评审结果表格
                    {
                        // The review-result display section creates one PingBiao_PSJG per child.
                        // It reads the src_clsPB_PBBF_PSJGDisp entries nested under that child's
                        // own src_cpList_PBBFXCmpPsjgDisp element.
                        foreach (XmlNode nodes in item.ChildNodes)
                        {
                            PingBiao_MetaObj entity_Meta = new PingBiao_PSJG();
                            if (nodes.SelectSingleNode("src_cpList_PBBFXCmpPsjgDisp") != null)
                            {
                                // The relative XPath selects grandchildren in one step: every
                                // src_clsPB_PBBF_PSJGDisp directly under a
                                // src_cpList_PBBFXCmpPsjgDisp child of this node.
                                foreach (XmlNode node in nodes.SelectNodes("src_cpList_PBBFXCmpPsjgDisp/src_clsPB_PBBF_PSJGDisp"))
                                {
                                    // FieldName, TableName and TableField map to C_ParName,
                                    // C_TableName and C_ParName_Field.
                                    entity_Meta.C_ParName = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("FieldName"));
                                    entity_Meta.C_TableName = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("TableName"));
                                    entity_Meta.C_ParName_Field = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("TableField"));
                                    entity_Meta.BiaoDuanGuid = m_sBiaoDuanGuid;
                                }
                            }
                        }
                    }
                    else if (item.SelectSingleNode("src_cpList_Compute") != null) // 计算表头
                    {
                        // This branch is reached only for src_cpList_Compute sections that failed
                        // the line test above. Each child's src_clsMetaObj_CPGC_BFSTBCol entries
                        // describe grid columns.
                        foreach (XmlNode nodes in item.ChildNodes)
                        {
                            PingBiao_Column entity_column = new PingBiao_Column();
                            if (nodes.SelectSingleNode("src_clsMetaObj_CPGC_BFSTBCol") != null)
                            {
                                foreach (XmlNode node in nodes.SelectSingleNode("src_clsMetaObj_CPGC_BFSTBCol"))
                                {
                                    entity_column.ParAttribute = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("ColName"));
                                    entity_column.ColName_SBF = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("ColName_SBF"));
                                    entity_column.ColName_SBR = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("ColName_SBR"));
                                    entity_column.sTableType = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("sTableType"));
                                    entity_column.sCrName = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("sCrName"));
                                    entity_column.sColName_DW = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("sColName_DW"));
                                    entity_column.sColName_SL = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("sColName_SL"));
                                    entity_column.sColClientWidth = node.SelectSingleNode("sColClientWidth").InnerText == "" ? Convert.ToDouble(0) : Convert.ToDouble(node.SelectSingleNode("sColClientWidth").InnerText);
                                    // Alignment codes are stored as integers exactly as given, and
                                    // non-numeric text throws FormatException.
                                    entity_column.sColHAlignment = Convert.ToInt32(CommonFunctions.GetNodeInnerText(node.SelectSingleNode("sColHAlignment")));
                                    entity_column.sColVAlignment = Convert.ToInt32(CommonFunctions.GetNodeInnerText(node.SelectSingleNode("sColVAlignment")));
                                    // Each flag is true only for the integer 1; 0 or any other
                                    // integer gives false, and text that is not an integer throws.
                                    entity_column.sIsAllowDragMove = Convert.ToInt32(CommonFunctions.GetNodeInnerText(node.SelectSingleNode("sIsAllowDragMove"))) == 1 ? true : false;
                                    entity_column.sIsSHColumn = Convert.ToInt32(CommonFunctions.GetNodeInnerText(node.SelectSingleNode("sIsSHColumn"))) == 1 ? true : false;
                                    entity_column.sIsVisible = Convert.ToInt32(CommonFunctions.GetNodeInnerText(node.SelectSingleNode("sIsVisible"))) == 1 ? true : false;
                                    entity_column.sIsWrapHeadText = Convert.ToInt32(CommonFunctions.GetNodeInnerText(node.SelectSingleNode("sIsWrapHeadText"))) == 1 ? true : false;
                                    entity_column.sIsWrapText = Convert.ToInt32(CommonFunctions.GetNodeInnerText(node.SelectSingleNode("sIsWrapText"))) == 1 ? true : false;
                                    entity_column.sTableData = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("sTableData"));
                                    // ParName is the fixed value TBCOLData for every column
                                    // entity, not taken from the XML.
                                    entity_column.ParName = "TBCOLData";
                                    entity_column.BiaoDuanGuid = m_sBiaoDuanGuid;
                                }
                            }
                        }
                    }
                    else if (item.SelectSingleNode("src_cpList_MetaObj") != null)   // 计算表行数据
                    {
                        // Row-data sections yield one PingBiao_RowData per child, taken from the
                        // lines under src_clsMetaObj_Line.
                        foreach (XmlNode nodes in item.ChildNodes)
                        {
                            PingBiao_RowData entity_rowdata = new PingBiao_RowData();
                            if (nodes.SelectSingleNode("src_clsMetaObj_Line") != null)
                            {
                                foreach (XmlNode node in nodes.SelectSingleNode("src_clsMetaObj_Line"))
                                {
                                    entity_rowdata.BiaoDuanGuid = m_sBiaoDuanGuid;
                                    entity_rowdata.ParName = CommonFunctions.GetAttributeName(node, "ParName", "");
                                    // InnerXml keeps the markup of LineData's children as a
                                    // string, so nested elements are preserved rather than
                                    // flattened to text. A line without LineData throws
                                    // NullReferenceException.
                                    entity_rowdata.LineData = node.SelectSingleNode("LineData").InnerXml;
                                }
                            }
                        }
                    }
                    else if (item.SelectSingleNode("staticList") != null)   // 评审因素指标
                    {
                        // Only the first child of the staticList section is walked, and for each
                        // of its children the entries under NoBf_ParamList are scanned.
                        foreach (XmlNode nodes in item.ChildNodes[0])
                        {
                            PingBiao_MetaObj entity_MetaObj = new PingBiao_PSYSZB();
                            foreach (XmlNode node in nodes.SelectSingleNode("NoBf_ParamList"))
                            {
                                // Only the entry whose C_ParName text is C_YSZBMX is copied, and
                                // every other entry is skipped. An entry without C_ParName throws
                                // NullReferenceException.
                                if (node.SelectSingleNode("C_ParName").InnerText == "C_YSZBMX")
                                {
                                    entity_MetaObj.C_ParName = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("C_ParName"));
                                    entity_MetaObj.C_ParName_Field = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("C_ParName_Field"));
                                    entity_MetaObj.C_Description = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("C_Description"));
                                    entity_MetaObj.BiaoDuanGuid = m_sBiaoDuanGuid;
                                }
                            }
                        }
                    }
                    else if (item.SelectSingleNode("clsTabData") != null)   // 导入TabData
                    {
                        // TabData sections yield one PingBiao_TabData per child. Each
                        // src_clsTabData entry supplies ParName from an attribute lookup, an
                        // integer order and optional TabData markup.
                        foreach (XmlNode nodes in item.ChildNodes)
                        {
                            PingBiao_TabData entity_tab = new PingBiao_TabData();
                            if (nodes.SelectSingleNode("src_clsTabData") != null)
                            {
                                foreach (XmlNode node in nodes.SelectSingleNode("src_clsTabData"))
                                {
                                    entity_tab.BiaoDuanGuid = m_sBiaoDuanGuid;
                                    entity_tab.ParName = CommonFunctions.GetAttributeName(node, "ParName", "");
                                    // nOrderBy is required and must be an integer. A missing
                                    // element throws NullReferenceException and non-numeric text
                                    // throws FormatException.
                                    entity_tab.nOrderBy = Convert.ToInt32(node.SelectSingleNode("nOrderBy").InnerText);
                                    // TabData is optional: without it the entity's TabData is not
                                    // assigned, and with it the element's inner markup is stored
                                    // as a string.
                                    if (node.SelectSingleNode("TabData") != null)
                                    {
                                        entity_tab.TabData = node.SelectSingleNode("TabData").InnerXml;
                                    }
                                }
                            }
                        }
                    }
                    else if (item.SelectSingleNode("staticList_JY") != null)    // 过渡业务
                    {
                        // Only the first child of staticList_JY is walked, and each of its
                        // children gives one PingBiao_Parameter filled from the lines under
                        // src_clsMetaObj_GDYWPZ.
                        foreach (XmlNode nodes in item.ChildNodes[0])
                        {
                            PingBiao_Parameter entity_par = new PingBiao_Parameter();
                            foreach (XmlNode node in nodes.SelectSingleNode("src_clsMetaObj_GDYWPZ"))
                            {
                                // Each line copies ColName into C_ParName, together with its
                                // C_Format and C_Roundset text.
                                entity_par.C_ParName = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("ColName"));
                                entity_par.C_Format = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("C_Format"));
                                entity_par.C_Roundset = CommonFunctions.GetNodeInnerText(node.SelectSingleNode("C_Roundset"));
                                entity_par.BiaoDuanGuid = m_sBiaoDuanGuid;
                            }
                        }
                    }
                }
            }
        }
    }
}
