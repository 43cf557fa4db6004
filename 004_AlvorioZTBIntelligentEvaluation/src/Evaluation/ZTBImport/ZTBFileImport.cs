/*
 * Imports a bid file package for the current bid section into a per-user working folder. The
 * constructor takes the working root and identities from the global cache. ImportZBFile then
 * clears the ZB folder, and ResolveZBFile decodes the Base64 payload and unzips it to Data.xml.
 * SeparateZBFile splits that package into economic and technical files, and both paths are passed
 * to BeginImportZB. Afterwards the economic file's section base info is copied onto the section's
 * database record.
 */
using System;
using System.Data;
using System.Xml;
using Alvorio.ZTBIntelligentEvaluation.Common;
using System.IO;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Entity;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport {
    public partial class ZTBFileImport {
        /// <summary>
        /// Working root, e.g. AppStartupPath\Files\{UserGuid}\Biao\{BiaoDuanGuid}; every temporary
        /// folder below is built under it.
        /// </summary>
        protected string m_sRootDirPath;
        protected string m_sBiaoDuanGuid;
        protected string m_sDanWeiGuid;
        protected string m_sDanWeiName;
        protected ZTBIntelEvalHelper ziEvalHelper;

        public ZTBFileImport(ZTBIntelEvalHelper p_ztbIntelEvalHelper) {
            ziEvalHelper = p_ztbIntelEvalHelper;
            m_sBiaoDuanGuid = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid;
            m_sDanWeiGuid = ZTBIntelligentEvaluationGlobalCache.Instance.UserGuid;
            this.m_sDanWeiName = ZTBIntelligentEvaluationGlobalCache.Instance.UserName;
            // The cache is read once here, so a later change of user or section in the cache does
            // not move this instance's folder.
            m_sRootDirPath = ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath + "\\Files\\" + ZTBIntelligentEvaluationGlobalCache.Instance.UserGuid + "\\Biao\\" + m_sBiaoDuanGuid;
        }

        public virtual void ImportZBFile(string p_sZBFilePath) {
            string tempTargetPath;
            string sZbFilePath;
            string sEco_ZbFilePath;
            string sTech_ZbFilePath;
            if (!File.Exists(p_sZBFilePath)) {
                throw new Exception("文件不存在：" + p_sZBFilePath);
            }
            // ZB is wiped and recreated so files left by an earlier import cannot be taken for
            // this import's Data.xml or split files.
            tempTargetPath = m_sRootDirPath + "\\ZB";
            if (Directory.Exists(tempTargetPath)) {
                Directory.Delete(tempTargetPath, true);
            }
            Directory.CreateDirectory(tempTargetPath);
            sZbFilePath = this.ResolveZBFile(p_sZBFilePath, tempTargetPath);
            // ResolveZBFile returns the expected Data.xml path even when the archive did not
            // contain it, hence this check.
            if (!File.Exists(sZbFilePath)) {
                throw new Exception("文件不存在：" + sZbFilePath);
            }
            this.SeparateZBFile(sZbFilePath, tempTargetPath, out sEco_ZbFilePath, out sTech_ZbFilePath);
            this.BeginImportZB(sEco_ZbFilePath, sTech_ZbFilePath);
            // When the economic path does not exist, no section metadata is updated.
            if (!File.Exists(sEco_ZbFilePath)) {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(sEco_ZbFilePath);
            try {
                // If the node is absent, the indexer yields null and the attribute reads throw;
                // the empty catch then leaves the section record unchanged, as it does for a
                // missing attribute or a failed update.
                XmlNode zbgijs = doc.SelectNodes("ZbSection/BidSectionBaseInfo")[0];
                // 按本次评标的标段 GUID（即 m_sBiaoDuanGuid）查找标段
                PingBiao_BiaoDuan wherecount = PingBiao_BiaoDuan.QueryOne(ziEvalHelper.DBOperate, "", new DBCmdParameter { ParameterName = "BiaoDuanGuid", DbType = DbType.String, Value = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid });
                wherecount.WBiaoDuanMC = zbgijs.Attributes["BidSectionName"].Value;
                wherecount.WXiangMuFZR = zbgijs.Attributes["ProjectClaim"].Value;
                wherecount.WXiangMuBH = zbgijs.Attributes["ProjectNumber"].Value;
                wherecount.WXiangMuMC = zbgijs.Attributes["ProjectName"].Value;
                wherecount.WZhaoBiaoDL = zbgijs.Attributes["AgencyName"].Value;
                wherecount.Update(ziEvalHelper.DBOperate);
            } catch {
            }
        }

        /// <summary>
        /// 解压招标文件DZBID
        /// </summary>
        /// <param name="p_sZBFilePath">ZBID源文件路径</param>
        /// <param name="TempPath">临时解压目录</param>
        /// <returns>招标文件路径</returns>
        protected virtual string ResolveZBFile(string p_sZBFilePath, string TempPath) {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(p_sZBFilePath);
            // Content is tried first, FileContent as a fallback, and a package with neither is
            // rejected.
            XmlNode oNode = doc.DocumentElement.SelectSingleNode("/Root/Content");
            if (oNode == null) {
                oNode = doc.DocumentElement.SelectSingleNode("/Root/FileContent");
            }
            if (oNode == null) {
                throw new Exception("招标文件内容为空");
            }
            // The node text must be valid Base64, otherwise FormatException propagates before
            // anything is written.
            byte[] fileContent = Convert.FromBase64String(oNode.InnerText);
            string sFileNameTemp = TempPath + "//Data.dat";
            FileStream o = null;
            BinaryWriter s = null;
            try {
                // Deleting first matters because OpenOrCreate does not truncate: a longer old
                // Data.dat would keep stale trailing bytes after the new payload.
                if (File.Exists(sFileNameTemp)) {
                    File.Delete(sFileNameTemp);
                }
                o = new FileStream(sFileNameTemp, FileMode.OpenOrCreate, FileAccess.Write);
                s = new BinaryWriter(o);
                s.Write(fileContent);
            } catch (Exception e) {
                throw e;
            } finally {
                // Writer and stream are both closed in finally, so the file is released before
                // UnZipFile reads it.
                if (s != null) {
                    s.Close();
                }
                if (o != null) {
                    o.Close();
                }
            }
            // The extraction target is cleared first so the returned Data.xml can only come from
            // this archive.
            TempPath += "//Data//";
            if (Directory.Exists(TempPath)) {
                Directory.Delete(TempPath, true);
            }
            ZipFile.UnZipFile(sFileNameTemp, TempPath, "");
            return TempPath + "Data.xml";
        }

        /// <summary>
        /// 分解技术标ZBID/信用标XYID
        /// </summary>
        /// <param name="p_sAttachFilePath">ZBID附件</param>
        /// <param name="p_sTempPath">临时解压目录</param>
        /// <param name="p_sEco_ZbFilePath">经济标路径</param>
        /// <param name="p_sTech_ZbFilePath">技术标路径</param>
        protected virtual void SeparateZBFile(string p_sAttachFilePath, string p_sTempPath, out string p_sEco_ZbFilePath, out string p_sTech_ZbFilePath) {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(p_sAttachFilePath);
            // The IsAllSellAPart marker selects the split mode for the economic file; the
            // technical file is produced the same way in both modes.
            if (doc.SelectSingleNode("ZbPackage/IsAllSellAPart") != null) {
                p_sEco_ZbFilePath = "";
                XmlDocument ecoDoc = new XmlDocument();
                ecoDoc.XmlResolver = null;
                ecoDoc.Load(p_sAttachFilePath);
                // The first Attachment whose Type is exactly "Record" supplies the economic file,
                // with its Path taken relative to the temp folder; an Attachment without a Type
                // attribute throws here.
                foreach (XmlNode item in ecoDoc.SelectNodes("/ZbPackage/ZbPackHead/FileItems/FileItem/Attachments/Attachment")) {
                    if (string.Equals(item.Attributes["Type"].Value, "Record")) {
                        p_sEco_ZbFilePath = p_sTempPath + "\\" + item.Attributes["Path"].Value;
                        break;
                    }
                }
                // If no Record attachment matched (the path stays empty) or its file is missing,
                // the economic file is rebuilt from the package minus every TechZbFile child.
                if (!File.Exists(p_sEco_ZbFilePath)) {
                    XmlNodeList ecoNodes = ecoDoc.SelectSingleNode("/ZbPackage").ChildNodes;
                    for (int i = 0; i < ecoNodes.Count; i++) {
                        XmlNode currectNode = ecoNodes[i];
                        if (currectNode.Name == "TechZbFile") {
                            currectNode.ParentNode.RemoveChild(currectNode);
                            // ChildNodes is live, so a removal shifts later nodes down and i--
                            // rechecks the same index. For example, with [Head, TechZbFile,
                            // EcoZbFile], removing at i=1 leaves EcoZbFile at index 1, which is
                            // examined next.
                            i--;
                        }
                    }
                    p_sEco_ZbFilePath = p_sTempPath + "\\atta_EcoZbFile.zbid";
                    if (File.Exists(p_sEco_ZbFilePath)) {
                        File.Delete(p_sEco_ZbFilePath);
                    }
                    ecoDoc.Save(p_sEco_ZbFilePath);
                }
            } else {
                // Without the marker, the whole package serves as the economic file.
                SetFileSaved(doc);
                p_sEco_ZbFilePath = p_sAttachFilePath;
            }
            // A fresh load is used so the technical file keeps every child except EcoZbFile,
            // regardless of the edits made to the economic copy.
            XmlDocument techDoc = new XmlDocument();
            techDoc.XmlResolver = null;
            techDoc.Load(p_sAttachFilePath);
            XmlNodeList techNodes = techDoc.SelectSingleNode("/ZbPackage").ChildNodes;
            for (int j = 0; j < techNodes.Count; j++) {
                XmlNode currectNode = techNodes[j];
                if (currectNode.Name == "EcoZbFile") {
                    currectNode.ParentNode.RemoveChild(currectNode);
                    j--;
                }
            }
            p_sTech_ZbFilePath = p_sTempPath + "\\atta_TechZbFile.zbid";
            if (File.Exists(p_sTech_ZbFilePath)) {
                File.Delete(p_sTech_ZbFilePath);
            }
            techDoc.Save(p_sTech_ZbFilePath);
        }

    }
}
