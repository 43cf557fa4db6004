/*
 * Reads tender-evaluation XML files into database rows through sysDatabase and each entity's
 * Insert method, and writes stored file contents back to disk. ImportPBBFSetting builds a tree of
 * parameter, PFD, Review and ReviewScore entities from nested elements, deletes existing rows with
 * the same PingBiaoBF, then inserts the tree top-down with fresh GUIDs. ImportFeiBiaoReason and
 * ImportZBInfoMx read flat lists of child elements, delete rows keyed by the first item's
 * BiaoDuanGuid, then insert every item. The catalog and file methods each insert one
 * PingBiao_ZB_TechFile row for ZBBiaoDuanInfo.ID, and the file variants also write matching
 * content rows into an extraction folder, guarded by IsPathInFolder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Alvorio.ZTBIntelligentEvaluation.DataBase;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using System.Xml;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport
{
    public partial class ZTBFileImport
    {
        #region 导入普标表XML
        /// <summary>
        /// 导入普标表XML
        /// </summary>
        /// <param name="xmlFileName">普标表xml文件名</param>
        public void ImportPBBFSetting(string xmlFileName)
        {
            #region 读取XML
            // XmlDocument.Load throws on a missing file or malformed XML before anything is
            // deleted, so a bad file leaves the database unchanged.
            XmlDocument xmlDom = new XmlDocument();
            xmlDom.Load(xmlFileName);
            //处理子节点
            XmlNode xou = xmlDom.SelectSingleNode("rootelement/TenderBid");
            //从文件中装载XML
            //读取普标表-参数设置
            PingBiao_Parameter ppm = InitReadPBBFParamInfo(xou);
            //读取普标表-PFD表分项
            for (int nodePFDList = 0; nodePFDList < xou.ChildNodes.Count; nodePFDList++)
            {
                // Element names are compared exactly and case-sensitively, so a child named "pfd"
                // or "Pfd" is ignored.
                if (xou.ChildNodes[nodePFDList].Name.Equals("PFD"))
                {
                    XmlNode nodePFD = xou.ChildNodes[nodePFDList] as XmlNode;
                    PingBiao_PFD pfd = InitReadPFDInfo(nodePFD);
                    // Each PFD gets its own review list, and each review below gets its own score
                    // list, so entries never mix across parents.
                    List<PingBiao_Review> listReview = new List<PingBiao_Review>();
                    //读取普标表-评标指标项
                    for (int reviewNodeList = 0; reviewNodeList < nodePFD.ChildNodes.Count; reviewNodeList++)
                    {
                        if (nodePFD.ChildNodes[reviewNodeList].Name.Equals("Review"))
                        {
                            XmlNode nodeReview = nodePFD.ChildNodes[reviewNodeList];
                            PingBiao_Review review = InitReadReviewInfo(nodeReview);
                            List<PingBiao_ReviewScore> listReviewScore = new List<PingBiao_ReviewScore>();
                            //读取普标表-评标指标项等级评分
                            for (int reviewSubItemList = 0; reviewSubItemList < nodeReview.ChildNodes.Count; reviewSubItemList++)
                            {
                                if (nodeReview.ChildNodes[reviewSubItemList].Name.Equals("ReviewScore"))
                                {
                                    XmlNode reviewScoreItem = nodeReview.ChildNodes[reviewSubItemList];
                                    PingBiao_ReviewScore reviewScore = InitReadReviewScoreInfo(reviewScoreItem);
                                    // This link uses the review's RowGuid as read by
                                    // InitReadReviewInfo. The insert loop later sets ReviewGuid
                                    // again after the review has been given a new GUID.
                                    reviewScore.ReviewGuid = review.RowGuid;
                                    listReviewScore.Add(reviewScore);
                                }
                            }
                            // The finished score list is attached before the review is added, so
                            // the insert phase can walk ppm, then PFDList, then ReviewList, then
                            // ReviewScoreList.
                            review.ReviewScoreList = listReviewScore;
                            pfd.ReviewList.Add(review);
                        }
                    }
                    ppm.PFDList.Add(pfd);
                }
            }
            #endregion
            #region 导入普标表
            #region 如果已存在当前普标编号数据 先删除
            // Single quotes are doubled so the key can sit inside a SQL string literal; for
            // example A'B becomes A''B. A null PingBiaoBF becomes an empty string, so the deletes
            // then target rows whose PingBiaoBF is ''.
            string pingBiaoBF = (ppm.PingBiaoBF ?? string.Empty).Replace("'", "''");
            string sqlDeletePPM = "delete PingBiao_Parameter where PingBiaoBF='" + pingBiaoBF + "'";
            string sqlDeletePFD = "delete PingBiao_PFD where PingBiaoBF='" + pingBiaoBF + "'";
            string sqlDeleteReview = "delete PingBiao_Review where PingBiaoBF='" + pingBiaoBF + "'";
            string sqlDeleteReviewScore = "delete PingBiao_ReviewScore where PingBiaoBF='" + pingBiaoBF + "'";
            // All four tables are cleared for this PingBiaoBF before any insert, so importing the
            // same file twice replaces the earlier data instead of duplicating it.
            sysDatabase.ExecuteNonQuery(sqlDeletePPM);
            sysDatabase.ExecuteNonQuery(sqlDeletePFD);
            sysDatabase.ExecuteNonQuery(sqlDeleteReview);
            sysDatabase.ExecuteNonQuery(sqlDeleteReviewScore);
            #endregion
            #region 导入普标参数
            //插入PingBiao_Parameter
            string ppm_Guid = Guid.NewGuid().ToString();                                //GUID
            // Any RowGuid read from the XML is replaced by a new one, so every import creates new
            // keys for the parameter row.
            ppm.RowGuid = ppm_Guid;                                                     //GUID
            ppm.Insert(sysDatabase);
            #region 插入PFD及其评标指标数据 装载普标表 表页数据
            // Inserts run depth-first: each PFD goes in with its new GUID before its reviews, and
            // each review before its scores.
            foreach (PingBiao_PFD pfd in ppm.PFDList)                                   //PFD表
            {
                string pfd_guid = Guid.NewGuid().ToString();
                pfd.RowGuid = pfd_guid;                                                 //GUID
                pfd.Insert(sysDatabase);
                #region 插入评标指标数据
                foreach (PingBiao_Review pr in pfd.ReviewList)                          //评标指标表
                {
                    string review_guid = Guid.NewGuid().ToString();
                    pr.RowGuid = review_guid;
                    pr.Insert(sysDatabase);
                    #region 插入评标指标等级数据
                    foreach (PingBiao_ReviewScore prs in pr.ReviewScoreList)            //评标指标等级表
                    {
                        prs.RowGuid = Guid.NewGuid().ToString();
                        // The score's ReviewGuid is set after the review has received its new
                        // RowGuid, so each score row points at the review row just inserted rather
                        // than at the GUID read from the file.
                        prs.ReviewGuid = pr.RowGuid;
                        prs.Insert(sysDatabase);
                    }
                    #endregion
                }
                #endregion
            }
            #endregion
            #endregion
            #endregion
        }
        #endregion

        #region 导入废标原因XML
        /// <summary>
        /// 导入废标原因XML
        /// </summary>
        /// <param name="xmlFileName"></param>
        public void ImportFeiBiaoReason(string xmlFileName)
        {
            #region 读取XML
            // Load fails on missing or malformed input before the delete runs.
            XmlDocument xmlDom = new XmlDocument();
            xmlDom.Load(xmlFileName);
            //处理子节点
            XmlNode rootNode = xmlDom.SelectSingleNode("rootelement/FeiBiaoReason");
            // Unlike the PFD import, each FBYY keeps the RowGuid found in the XML and is inserted
            // as read, with no new GUID assigned.
            List<PingBiao_FBYY> fbyyList = new List<PingBiao_FBYY>();
            //从文件中装载XML
            //读取废标原因XML文件
            for (int nodePFDList = 0; nodePFDList < rootNode.ChildNodes.Count; nodePFDList++)
            {
                // Only direct children named exactly FBYY become entries; any other sibling is
                // skipped.
                if (rootNode.ChildNodes[nodePFDList].Name.Equals("FBYY"))
                {
                    XmlNode nodePFD = rootNode.ChildNodes[nodePFDList] as XmlNode;
                    PingBiao_FBYY FBYY = new PingBiao_FBYY();
                    for (int i = 0; i < nodePFD.ChildNodes.Count; i++)
                    {
                        // Each recognised child element sets one property from its inner text.
                        // Unknown elements are ignored, and a property whose element is missing
                        // keeps the entity's default value.
                        switch (nodePFD.ChildNodes[i].Name)
                        {
                            case "RowGuid":
                                FBYY.RowGuid = nodePFD.ChildNodes[i].InnerText;
                                break;
                            case "BiaoDuanGuid":
                                FBYY.BiaoDuanGuid = nodePFD.ChildNodes[i].InnerText;
                                break;
                            case "XH":
                                FBYY.XH = nodePFD.ChildNodes[i].InnerText;
                                break;
                            case "FeiBiaoID":
                                FBYY.FeiBiaoID = nodePFD.ChildNodes[i].InnerText;
                                break;
                            case "FeiBiaoMC":
                                FBYY.FeiBiaoMC = nodePFD.ChildNodes[i].InnerText;
                                break;
                            case "FeiBiaoYYType":
                                FBYY.FeiBiaoYYType = nodePFD.ChildNodes[i].InnerText;
                                break;
                            default:
                                break;
                        }
                    }
                    // An FBYY element with no recognised children still adds an entry with default
                    // properties.
                    fbyyList.Add(FBYY);
                }
            }
            #endregion
            #region 导入废标原因
            //删除数据库原数据
            string tempBFSqlDel = "delete PingBiao_FBYY where BiaoDuanGuid='" + (fbyyList[0].BiaoDuanGuid ?? string.Empty).Replace("'", "''") + "'";
            // The delete statement uses BiaoDuanGuid from the first entry only, so rows for any
            // other section named by later entries are not cleared first. With no FBYY elements,
            // the index on the list throws ArgumentOutOfRangeException before this call.
            sysDatabase.ExecuteNonQuery(tempBFSqlDel);
            #region 插入新数据
            foreach (PingBiao_FBYY item in fbyyList)
            {
                // Rows are inserted in document order, each with the RowGuid it carried in the
                // XML.
                item.Insert(sysDatabase);
            }
            #endregion
            #endregion
        }
        #endregion

        #region 导入投标单位基本信息及报价明细XML
        /// <summary>
        /// 导入投标单位基本信息及报价明细XML
        /// </summary>
        /// <param name="xmlFileName"></param>
        public void ImportZBInfoMx(string xmlFileName)
        {
            #region 读取XML
            // As in the other imports, a load failure stops the method before any delete.
            XmlDocument xmlDom = new XmlDocument();
            xmlDom.Load(xmlFileName);
            //处理子节点
            XmlNode rootNode = xmlDom.SelectSingleNode("rootelement/TenderBidInfo");
            //从文件中装载XML
            //读取投标单位基本信息及报价明细
            List<PingBiao_ZBInfo> ZBInfoList = new List<PingBiao_ZBInfo>();
            // Only direct children named ZBInfo become entries; every other sibling under
            // TenderBidInfo is skipped.
            for (int nodePFDList = 0; nodePFDList < rootNode.ChildNodes.Count; nodePFDList++)
            {
                if (rootNode.ChildNodes[nodePFDList].Name.Equals("ZBInfo"))
                {
                    // A new entity per ZBInfo element, so a property whose element is missing
                    // keeps the entity's default value rather than a value from the previous
                    // entry.
                    PingBiao_ZBInfo ZBInfoItem = new PingBiao_ZBInfo();

                    XmlNode nodePFD = rootNode.ChildNodes[nodePFDList] as XmlNode;
                    for (int i = 0; i < nodePFD.ChildNodes.Count; i++)
                    {
                        switch (nodePFD.ChildNodes[i].Name)
                        {
                            case "RowGuid":
                                ZBInfoItem.RowGuid = nodePFD.ChildNodes[i].InnerText;
                                break;
                            case "BiaoDuanGuid":
                                ZBInfoItem.BiaoDuanGuid = nodePFD.ChildNodes[i].InnerText;
                                break;
                            case "XH":
                                ZBInfoItem.XH = nodePFD.ChildNodes[i].InnerText;
                                break;
                            case "ZBDWMC":
                                ZBInfoItem.ZBDWMC = nodePFD.ChildNodes[i].InnerText;
                                break;
                            case "ZBDWID":
                                ZBInfoItem.ZBDWID = nodePFD.ChildNodes[i].InnerText;
                                break;
                            case "AuthorCompany":
                                ZBInfoItem.AuthorCompany = nodePFD.ChildNodes[i].InnerText;
                                break;
                            case "BidGroup":
                                ZBInfoItem.BidGroup = nodePFD.ChildNodes[i].InnerText;
                                break;
                            case "GcbrXm":
                                // The text is expected to hold guid:name. For "g1:N" this gives
                                // GcbrGuid "g1" and GcbrXm "N"; for "a:b:c" GcbrXm is "b" and "c"
                                // is dropped. Text without a colon makes GetValue(1) throw
                                // IndexOutOfRangeException.
                                ZBInfoItem.GcbrGuid = nodePFD.ChildNodes[i].InnerText.Split(':').GetValue(0).ToString();
                                ZBInfoItem.GcbrXm = nodePFD.ChildNodes[i].InnerText.Split(':').GetValue(1).ToString();
                                break;
                            case "GcbrConnectTel":
                                ZBInfoItem.GcbrConnectTel = nodePFD.ChildNodes[i].InnerText;
                                break;
                            case "BidSectionCode":
                                ZBInfoItem.BidSectionCode = nodePFD.ChildNodes[i].InnerText;
                                break;
                            case "Project_Name":
                                ZBInfoItem.Project_Name = nodePFD.ChildNodes[i].InnerText;
                                break;
                            case "Project_Code":
                                ZBInfoItem.Project_Code = nodePFD.ChildNodes[i].InnerText;
                                break;
                            case "Register_Company":
                                ZBInfoItem.Register_Company = nodePFD.ChildNodes[i].InnerText;
                                break;
                            case "Register_Linkman":
                                ZBInfoItem.Register_Linkman = nodePFD.ChildNodes[i].InnerText;
                                break;
                            case "Reg_Company_Telephone":
                                ZBInfoItem.Reg_Company_Telephone = nodePFD.ChildNodes[i].InnerText;
                                break;
                            case "AuthorName":
                                ZBInfoItem.AuthorName = nodePFD.ChildNodes[i].InnerText;
                                break;
                            case "TabSavePath":
                                ZBInfoItem.TabSavePath = nodePFD.ChildNodes[i].InnerText;
                                break;
                            case "TabBG":
                                ZBInfoItem.TabBG = nodePFD.ChildNodes[i].InnerText;
                                break;
                            case "strZBCode":
                                ZBInfoItem.strZBCode = nodePFD.ChildNodes[i].InnerText;
                                break;
                            #region 需要在界面上修改由于数据原因无法导出的数据
                            case "Tenderee_Name":
                                ZBInfoItem.Tenderee_Name = nodePFD.ChildNodes[i].InnerText;
                                break;
                            case "SolicitorFun":
                                ZBInfoItem.SolicitorFun = nodePFD.ChildNodes[i].InnerText;
                                break;
                            #endregion
                            default:
                                break;
                        }
                    }
                    // Each ZBInfo entry keeps the RowGuid from the XML; no new GUID is assigned
                    // here.
                    ZBInfoList.Add(ZBInfoItem);
                }
            }
            #endregion
            #region 导入投标单位基本信息及报价明细
            //如果已存在当前普标编号数据 先删除
            string sqlDeletePPM = "delete PingBiao_ZBInfo where BiaoDuanGuid='" + (ZBInfoList[0].BiaoDuanGuid ?? string.Empty).Replace("'", "''") + "'";
            // The delete key is taken from the first entry's BiaoDuanGuid, with quotes doubled. An
            // empty list makes the index on the line above throw before this call runs.
            sysDatabase.ExecuteNonQuery(sqlDeletePPM);
            //循环插入
            foreach (PingBiao_ZBInfo item in ZBInfoList)
            {
                // Inserts follow document order, once per ZBInfo element.
                item.Insert(sysDatabase);
            }
            #endregion
        }
        #endregion

        #region 导入技术文件XML
        /// <summary>
        /// 导入技术文件XML
        /// </summary>
        /// <param name="nodeCatalogRoot"></param>
        /// <param name="isZGYSImport">是否导入最高限价</param>
        public void ImportTechFilesXMLCatalog(XmlNode nodeCatalogRoot, bool isZGYSImport = false)
        {
            // Writes one catalog row per call with no duplicate check, so calling it twice for the
            // same node adds two rows.
            PingBiao_ZB_TechFile zbTechFile = new PingBiao_ZB_TechFile();
            zbTechFile.RowGuid = Guid.NewGuid().ToString();
            // BiaoDuanGuid comes from the shared ZBBiaoDuanInfo field, so it must be set before
            // any of these catalog or file methods run.
            zbTechFile.BiaoDuanGuid = ZBBiaoDuanInfo.ID;
            zbTechFile.nType = "2";
            zbTechFile.TenderLx = "技术标";
            // GetNamedItem returns null when an attribute is absent, so a node without Path or
            // FileName throws NullReferenceException here.
            zbTechFile.FileCatalog = nodeCatalogRoot.Attributes.GetNamedItem("Path").Value;
            zbTechFile.FileName = nodeCatalogRoot.Attributes.GetNamedItem("FileName").Value;
            zbTechFile.FilePath = nodeCatalogRoot.Attributes.GetNamedItem("Path").Value;

            // FileCatalog keeps the raw Path while FilePath gets backslashes; for Path "tech/sub"
            // FileCatalog stays "tech/sub" and FilePath becomes "tech\sub".
            zbTechFile.FilePath = zbTechFile.FilePath.Replace("/", "\\");           //将路径/替换\

            // The flag changes only the TenderLx label; nType stays "2", so rows keep their
            // technical category.
            if (isZGYSImport) zbTechFile.TenderLx = "最高投标限价";

            zbTechFile.Insert(sysDatabase);
        }
        #endregion

        #region 导入经济文件XML
        /// <summary>
        /// 导入经济文件XML
        /// </summary>
        /// <param name="nodeCatalogRoot"></param>
        /// <param name="isZGYSImport">是否导入最高限价</param>
        public void ImportEconomyFilesXMLCatalog(XmlNode nodeCatalogRoot, bool isZGYSImport = false)
        {
            // Same steps as the technical catalog import, but with nType "3" and the economic
            // label.
            PingBiao_ZB_TechFile zbTechFile = new PingBiao_ZB_TechFile();
            zbTechFile.RowGuid = Guid.NewGuid().ToString();
            zbTechFile.BiaoDuanGuid = ZBBiaoDuanInfo.ID;
            zbTechFile.nType = "3";
            zbTechFile.TenderLx = "经济标";
            zbTechFile.FileCatalog = nodeCatalogRoot.Attributes.GetNamedItem("Path").Value;
            zbTechFile.FileName = nodeCatalogRoot.Attributes.GetNamedItem("FileName").Value;
            zbTechFile.FilePath = nodeCatalogRoot.Attributes.GetNamedItem("Path").Value;
            zbTechFile.FilePath = zbTechFile.FilePath.Replace("/", "\\");           //将路径/替换\

            // As above, the flag relabels TenderLx but leaves nType at "3".
            if (isZGYSImport) zbTechFile.TenderLx = "最高投标限价";

            zbTechFile.Insert(sysDatabase);
        }
        #endregion

        #region 导入其他文件XML
        /// <summary>
        /// 导入其他文件XML
        /// </summary>
        /// <param name="nodeCatalogRoot"></param>
        /// <param name="isZGYSImport">是否导入最高限价</param>
        public void ImportOtherFilesXMLCatalog(XmlNode nodeCatalogRoot, bool isZGYSImport = false)
        {
            // Same steps again, with nType "4" and the "other" label.
            PingBiao_ZB_TechFile zbTechFile = new PingBiao_ZB_TechFile();
            zbTechFile.RowGuid = Guid.NewGuid().ToString();
            zbTechFile.BiaoDuanGuid = ZBBiaoDuanInfo.ID;
            zbTechFile.nType = "4";
            zbTechFile.TenderLx = "其他";
            zbTechFile.FileCatalog = nodeCatalogRoot.Attributes.GetNamedItem("Path").Value;
            zbTechFile.FileName = nodeCatalogRoot.Attributes.GetNamedItem("FileName").Value;
            zbTechFile.FilePath = nodeCatalogRoot.Attributes.GetNamedItem("Path").Value;
            zbTechFile.FilePath = zbTechFile.FilePath.Replace("/", "\\");           //将路径/替换\

            // The flag relabels TenderLx only; nType stays "4".
            if (isZGYSImport) zbTechFile.TenderLx = "最高投标限价";

            zbTechFile.Insert(sysDatabase);
        }
        #endregion

        #region 导入技术文件
        /// <summary>
        /// 导入技术文件
        /// </summary>
        /// <param name="nodeCatalogRoot">XML结构</param>
        /// <param name="zbFileDirectory">投标文件存放位置</param>
        /// <param name="zbFileFirectory">解压文件夹路径</param>
        /// <param name="isZGYSImport">是否导入最高投标限价</param>
        public void ImportTechFileFiles(XmlNode nodeCatalogRoot, string zbFileDirectory, string zbFileFirectory, bool isZGYSImport = false)
        {
            // Inserts the catalog row exactly as ImportTechFilesXMLCatalog does, then writes the
            // content rows linked to it into zbFileFirectory.
            PingBiao_ZB_TechFile zbTechFile = new PingBiao_ZB_TechFile();
            zbTechFile.RowGuid = Guid.NewGuid().ToString();
            zbTechFile.BiaoDuanGuid = ZBBiaoDuanInfo.ID;
            zbTechFile.nType = "2";
            zbTechFile.TenderLx = "技术标";
            zbTechFile.FileCatalog = nodeCatalogRoot.Attributes.GetNamedItem("Path").Value;
            zbTechFile.FileName = nodeCatalogRoot.Attributes.GetNamedItem("FileName").Value;
            zbTechFile.FilePath = nodeCatalogRoot.Attributes.GetNamedItem("Path").Value;
            zbTechFile.FilePath = zbTechFile.FilePath.Replace("/", "\\");           //将路径/替换\

            if (isZGYSImport) zbTechFile.TenderLx = "最高投标限价";

            // The row must be inserted first because the query below selects content by this new
            // RowGuid.
            zbTechFile.Insert(sysDatabase);

            // Content rows are matched on guidTechFileID equal to the GUID just generated and are
            // written in orderFile order.
            string sql = "select * from PingBiao_ZB_TechFileContent where guidTechFileID ='" + zbTechFile.RowGuid + "'   order by orderFile";
            DataTable table = sysDatabase.ExecuteDataset(sql).Tables[0];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                string tempPath = table.Rows[i]["FilePath"].ToString();
                // The target is folder + "\" + FilePath + FileStreamName, with no separator added
                // between the last two. For folder "D:\x", FilePath "tech\" and FileStreamName
                // "a.pdf" the result is "D:\x\tech\a.pdf", so FilePath must end with a separator.
                tempPath = zbFileFirectory + @"\" + tempPath;
                string targetFile = tempPath + table.Rows[i]["FileStreamName"];
                // A row whose path resolves outside the extraction folder, for example a FilePath
                // containing ..\ segments that climb above it, is skipped rather than written.
                if (!IsPathInFolder(zbFileFirectory, targetFile))
                    continue;
                // The as cast gives null for a DBNull column, and File.WriteAllBytes throws
                // ArgumentNullException on null.
                byte[] buffer = table.Rows[i]["FileContent"] as byte[];
                // WriteAllBytes overwrites an existing file and does not create missing
                // subfolders; if FilePath names a folder that does not exist, it throws
                // DirectoryNotFoundException.
                File.WriteAllBytes(targetFile, buffer);
            }
        }
        #endregion

        #region 导入经济文件
        /// <summary>
        /// 导入经济文件
        /// </summary>
        /// <param name="nodeCatalogRoot"></param>
        /// <param name="zbFileDirectory"></param>
        /// <param name="zbFileFirectory">解压文件夹路径</param>
        /// <param name="isZGYSImport">是否导入最高投标限价</param>
        public void ImportEconomyFilesFiles(XmlNode nodeCatalogRoot, string zbFileDirectory, string zbFileFirectory, bool isZGYSImport = false)
        {
            // Economic counterpart of ImportTechFileFiles: the same insert, lookup and write
            // steps, with nType "3".
            PingBiao_ZB_TechFile zbTechFile = new PingBiao_ZB_TechFile();
            zbTechFile.RowGuid = Guid.NewGuid().ToString();
            zbTechFile.BiaoDuanGuid = ZBBiaoDuanInfo.ID;
            zbTechFile.nType = "3";
            zbTechFile.TenderLx = "经济标";
            zbTechFile.FileCatalog = nodeCatalogRoot.Attributes.GetNamedItem("Path").Value;
            zbTechFile.FileName = nodeCatalogRoot.Attributes.GetNamedItem("FileName").Value;
            zbTechFile.FilePath = nodeCatalogRoot.Attributes.GetNamedItem("Path").Value;
            zbTechFile.FilePath = zbTechFile.FilePath.Replace("/", "\\");           //将路径/替换\

            if (isZGYSImport) zbTechFile.TenderLx = "最高投标限价";

            zbTechFile.Insert(sysDatabase);

            // Matches content rows by the RowGuid generated above, in orderFile order.
            string sql = "select * from PingBiao_ZB_TechFileContent where guidTechFileID ='" + zbTechFile.RowGuid + "'   order by orderFile";
            DataTable table = sysDatabase.ExecuteDataset(sql).Tables[0];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                string tempPath = table.Rows[i]["FilePath"].ToString();
                tempPath = zbFileFirectory + @"\" + tempPath;
                string targetFile = tempPath + table.Rows[i]["FileStreamName"];
                // Rows that resolve outside zbFileFirectory are skipped.
                if (!IsPathInFolder(zbFileFirectory, targetFile))
                    continue;
                byte[] buffer = table.Rows[i]["FileContent"] as byte[];
                // Overwrites any existing file; the target folder must already exist.
                File.WriteAllBytes(targetFile, buffer);
            }
        }
        #endregion

        #region 导入其他文件
        /// <summary>
        /// 导入其他文件
        /// </summary>
        /// <param name="nodeCatalogRoot"></param>
        /// <param name="zbFileDirectory"></param>
        /// <param name="zbFileFirectory">解压文件夹路径</param>
        /// <param name="isZGYSImport">是否导入最高投标限价</param>
        public void ImportOtherFilesFiles(XmlNode nodeCatalogRoot, string zbFileDirectory, string zbFileFirectory ,bool isZGYSImport = false)
        {
            // Counterpart for other files with nType "4"; otherwise identical to the technical and
            // economic file imports.
            PingBiao_ZB_TechFile zbTechFile = new PingBiao_ZB_TechFile();
            zbTechFile.RowGuid = Guid.NewGuid().ToString();
            zbTechFile.BiaoDuanGuid = ZBBiaoDuanInfo.ID;
            zbTechFile.nType = "4";
            zbTechFile.TenderLx = "其他";
            zbTechFile.FileCatalog = nodeCatalogRoot.Attributes.GetNamedItem("Path").Value;
            zbTechFile.FileName = nodeCatalogRoot.Attributes.GetNamedItem("FileName").Value;
            zbTechFile.FilePath = nodeCatalogRoot.Attributes.GetNamedItem("Path").Value;
            zbTechFile.FilePath = zbTechFile.FilePath.Replace("/", "\\");           //将路径/替换\

            if (isZGYSImport) zbTechFile.TenderLx = "最高投标限价";

            zbTechFile.Insert(sysDatabase);
            
            // Content is looked up by the RowGuid inserted just above and written in orderFile
            // order.
            string sql = "select * from PingBiao_ZB_TechFileContent where guidTechFileID ='" + zbTechFile.RowGuid + "'   order by orderFile";
            DataTable table = sysDatabase.ExecuteDataset(sql).Tables[0];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                string tempPath = table.Rows[i]["FilePath"].ToString();
                tempPath = zbFileFirectory + @"\" + tempPath;
                string targetFile = tempPath + table.Rows[i]["FileStreamName"];
                // Rows whose resolved path falls outside the extraction folder are skipped.
                if (!IsPathInFolder(zbFileFirectory, targetFile))
                    continue;
                byte[] buffer = table.Rows[i]["FileContent"] as byte[];
                // A null content column or a missing target folder makes this write throw.
                File.WriteAllBytes(targetFile, buffer);
            }
        }

        /// <summary>
        /// 判断文件路径是否位于指定文件夹内
        /// </summary>
        private static bool IsPathInFolder(string folder, string filePath)
        {
            // A backslash is appended before normalising so the base always ends in a separator.
            // Without it, folder "C:\data" would also accept "C:\data2\f.txt", because that string
            // starts with "C:\data".
            string baseFull = Path.GetFullPath(folder + @"\");
            if (!baseFull.EndsWith(@"\"))
                baseFull += @"\";
            // GetFullPath resolves ".." and "." segments, so "C:\data\a\..\..\x.txt" becomes
            // "C:\x.txt" and fails the prefix test.
            string full = Path.GetFullPath(filePath);
            // The comparison ignores case, so paths that differ only in letter case count as
            // inside the folder.
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }
        #endregion

        #region 读取投标文件XML

        #region 读取普标表
        /// <summary>
        /// 初始化PingBiao_Parameter实体中的变量
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public PingBiao_Parameter InitReadPBBFParamInfo(XmlNode node)
        {
            // Maps each recognised child element of TenderBid onto one property. Unrecognised
            // children, including PFD elements, hit the default case, and a property with no
            // matching element keeps its default value.
            PingBiao_Parameter pb = new PingBiao_Parameter();
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                switch (node.ChildNodes[i].Name)
                {
                    // The element is named PBBF but fills PingBiaoBF, which ImportPBBFSetting uses
                    // as the delete key.
                    case "PBBF":
                        pb.PingBiaoBF = node.ChildNodes[i].InnerText;
                        break;
                    case "BiaoDuanGuid":
                        pb.BiaoDuanGuid = node.ChildNodes[i].InnerText;
                        break;
                    case "YuShenIsNeed":
                        pb.YuShenIsNeed = node.ChildNodes[i].InnerText;
                        break;
                    case "Tech_IsAnBiao":
                        pb.Tech_IsAnBiao = node.ChildNodes[i].InnerText;
                        break;
                    case "Tech_PingFenMethod":
                        pb.Tech_PingFenMethod = node.ChildNodes[i].InnerText;
                        break;
                    case "Econ_PingFenMethod":
                        pb.Econ_PingFenMethod = node.ChildNodes[i].InnerText;
                        break;
                    case "ZongHePFMethod":
                        pb.ZongHePFMethod = node.ChildNodes[i].InnerText;
                        break;
                    case "QT_PingFenMethod":
                        pb.QT_PingFenMethod = node.ChildNodes[i].InnerText;
                        break;
                    case "TechPWS":
                        pb.TechPWS = node.ChildNodes[i].InnerText;
                        break;
                    case "EconomicPWS":
                        pb.EconomicPWS = node.ChildNodes[i].InnerText;
                        break;
                    case "ZhPWS":
                        pb.ZhPWS = node.ChildNodes[i].InnerText;
                        break;
                    case "QTPWS":
                        pb.QTPWS = node.ChildNodes[i].InnerText;
                        break;
                    case "Tech_PassPoint":
                        // decimal.Parse uses the current culture and throws FormatException on
                        // empty or non-numeric text, so an empty Tech_PassPoint element aborts the
                        // import before any delete. The same holds for the other decimal and int
                        // fields below.
                        pb.Tech_PassPoint = decimal.Parse(node.ChildNodes[i].InnerText);
                        break;
                    case "Tech_LastPassPoint":
                        pb.Tech_LastPassPoint = decimal.Parse(node.ChildNodes[i].InnerText);
                        break;
                    case "IsDaFenPanDingPass":
                        pb.IsDaFenPanDingPass = node.ChildNodes[i].InnerText;
                        break;
                    case "PBJCalcType":
                        pb.PBJCalcType = node.ChildNodes[i].InnerText;
                        break;
                    case "TechDFType":
                        pb.TechDFType = node.ChildNodes[i].InnerText;
                        break;
                    case "EconomicDFType":
                        pb.EconomicDFType = node.ChildNodes[i].InnerText;
                        break;
                    case "ZhDFType":
                        pb.ZhDFType = node.ChildNodes[i].InnerText;
                        break;
                    case "QTDFType":
                        pb.QTDFType = node.ChildNodes[i].InnerText;
                        break;
                    case "Zgj":
                        pb.Zgj = decimal.Parse(node.ChildNodes[i].InnerText);
                        break;
                    case "Zlje":
                        pb.Zlje = decimal.Parse(node.ChildNodes[i].InnerText);
                        break;
                    case "TBRCalcJZZType":
                        pb.TBRCalcJZZType = node.ChildNodes[i].InnerText;
                        break;
                    case "Eco_PassPoint":
                        pb.Eco_PassPoint = decimal.Parse(node.ChildNodes[i].InnerText);
                        break;
                    case "Eco_LastPassPoint":
                        pb.Eco_LastPassPoint = decimal.Parse(node.ChildNodes[i].InnerText);
                        break;
                    case "Zh_PassPoint":
                        pb.Zh_PassPoint = decimal.Parse(node.ChildNodes[i].InnerText);
                        break;
                    case "Zh_LastPassPoint":
                        pb.Zh_LastPassPoint = decimal.Parse(node.ChildNodes[i].InnerText);
                        break;
                    case "QT_PassPoint":
                        pb.QT_PassPoint = decimal.Parse(node.ChildNodes[i].InnerText);
                        break;
                    case "QT_LastPassPoint":
                        pb.QT_LastPassPoint = decimal.Parse(node.ChildNodes[i].InnerText);
                        break;
                    case "ChuBuPWS":
                        // ChuBuPWS is read as an int, so text such as "3.0" throws
                        // FormatException.
                        pb.ChuBuPWS = int.Parse(node.ChildNodes[i].InnerText);
                        break;
                    default:
                        break;
                }
            }
            // Scrollbars has no case in the switch, so its value comes only from the entity; when
            // null or empty it is set to 编号.
            if (string.IsNullOrEmpty(pb.Scrollbars))
                pb.Scrollbars = "编号";
            // None of the four weights is read from the XML; each one is set to 0 when its string
            // form is empty.
            if (string.IsNullOrEmpty(pb.Eco_Heavyweights.ToString()))
                pb.Eco_Heavyweights = 0;
            if (string.IsNullOrEmpty(pb.Tech_Heavyweights.ToString()))
                pb.Tech_Heavyweights = 0;
            if (string.IsNullOrEmpty(pb.ZhongHe_Heavyweights.ToString()))
                pb.ZhongHe_Heavyweights = 0;
            if (string.IsNullOrEmpty(pb.QiTa_Heavyweights.ToString()))
                pb.QiTa_Heavyweights = 0;

            return pb;
        }
        #endregion

        #region 读取PFD表
        /// <summary>
        /// 初始化PFD实体中的变量
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public PingBiao_PFD InitReadPFDInfo(XmlNode node)
        {
            // Returns a PFD without a RowGuid; ImportPBBFSetting assigns one just before inserting
            // it.
            PingBiao_PFD pfd = new PingBiao_PFD();
            #region 赋值
            // Review children fall through to the default case here and are read by the caller's
            // nested loop instead.
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                switch (node.ChildNodes[i].Name)
                {
                    case "PFD_Type":
                        // The integer fields use int.Parse, so empty or non-integer text throws
                        // FormatException and stops the whole import.
                        pfd.PFDType = int.Parse(node.ChildNodes[i].InnerText);
                        break;
                    case "PFDName":
                        pfd.PFDName = node.ChildNodes[i].InnerText;
                        break;
                    case "PFD_DangCi":
                        pfd.PFDDangCi = node.ChildNodes[i].InnerText;
                        break;
                    case "PFDPWS":
                        // The element name PFDPWS fills the PWS property.
                        pfd.PWS = int.Parse(node.ChildNodes[i].InnerText);
                        break;
                    case "XH":
                        pfd.XH = node.ChildNodes[i].InnerText;
                        break;
                    case "IsZJF":
                        pfd.IsZJF = int.Parse(node.ChildNodes[i].InnerText);
                        break;
                    case "AutoCalc":
                        pfd.AutoCalc = int.Parse(node.ChildNodes[i].InnerText);
                        break;
                    case "D1Min":
                        // D1Min and D1Max are parsed with the current culture, so the decimal
                        // separator in the file must match it.
                        pfd.D1Min = decimal.Parse(node.ChildNodes[i].InnerText);
                        break;
                    case "D1Max":
                        pfd.D1Max = decimal.Parse(node.ChildNodes[i].InnerText);
                        break;
                    case "BidFormula":
                        pfd.BidFormula = node.ChildNodes[i].InnerText;
                        break;
                    case "BidFormulaParams":
                        pfd.BidFormulaParams = node.ChildNodes[i].InnerText;
                        break;
                    case "FormulaKouFen":
                        pfd.FormulaKouFen = node.ChildNodes[i].InnerText;
                        break;
                    case "FormulaKouFenParams":
                        pfd.FormulaKouFenParams = node.ChildNodes[i].InnerText;
                        break;
                    case "ZongHeUnitPriceFormula":
                        pfd.ZongHeUnitPriceFormula = node.ChildNodes[i].InnerText;
                        break;
                    case "ZongHeUnitPrice_Params":
                        pfd.ZongHeUnitPrice_Params = node.ChildNodes[i].InnerText;
                        break;
                    case "IsMustPass":
                        pfd.IsMustPass = int.Parse(node.ChildNodes[i].InnerText);
                        break;
                    case "PFDReMark":
                        pfd.PFDReMark = node.ChildNodes[i].InnerText;
                        break;
                    case "EconomicPWS":
                        pfd.EconomicPWS = node.ChildNodes[i].InnerText;
                        break;
                    default:
                        break;
                }
            }
            #endregion
            // Fields whose elements are missing keep the entity's default values.
            return pfd;
        }
        #endregion

        #endregion
    }
}
