/*
 * Imports a tender package into the evaluation database inside a transaction that ziEvalHelper
 * opens here; the method starts that transaction but does not end it. The economic-bid file, if
 * present, yields one record holding its name, size and range values from keyword lookups. The
 * technical-bid XML, if present, yields one record per PbData node. Leaf nodes also get a separate
 * header record, and their file bytes are written as a blob.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Alvorio.ZTBIntelligentEvaluation.Common;
using System.Data.Common;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using System.Xml;
namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport
{
    /// <summary>
    /// 从招投标文件中读取并导入评标系统
    /// </summary>
    public partial class ZTBFileImport
    {
        /// <summary>
        /// 开始导入评标文件
        /// </summary>
        protected virtual void BeginImportZB(string p_sEco_ZbFilePath, string p_sTech_ZbFilePath)
        {
            //返回到评标系统数据库
            ziEvalHelper.StartTransaction();

            //导入商务标
            if (File.Exists(p_sEco_ZbFilePath))
            {
                PingBiao_ZB_EcoFile pbZBEcoFile = new PingBiao_ZB_EcoFile();
                pbZBEcoFile.Poid = Guid.NewGuid().ToString();
                // The economic file's content is never opened; the begin and last codes and sheet
                // names all come from GetExcelInputValueByKeyword lookups. The codes are converted
                // to int with ConvertObjToInt.
                pbZBEcoFile.BeginPaxh = CommonFuncs.ConvertObjToInt(CommonFuncs.GetExcelInputValueByKeyword(CommonFileNames.CommonContentName.pingbiao_ecofile_diyigedaima.ToString()));
                pbZBEcoFile.BeginSheetName = CommonFuncs.GetExcelInputValueByKeyword(CommonFileNames.CommonContentName.pingbiao_ecofile_diyigefenlei.ToString());
                pbZBEcoFile.LastPaxh = CommonFuncs.ConvertObjToInt(CommonFuncs.GetExcelInputValueByKeyword(CommonFileNames.CommonContentName.pingbiao_ecofile_zuihougedaima.ToString()));
                pbZBEcoFile.LastSheetName = CommonFuncs.GetExcelInputValueByKeyword(CommonFileNames.CommonContentName.pingbiao_ecofile_zuihougefenlei.ToString());
                pbZBEcoFile.BiaoDuanInfo_Guid = m_sBiaoDuanGuid;
                pbZBEcoFile.FileName = Path.GetFileName(p_sEco_ZbFilePath);
                pbZBEcoFile.FileSize = CommonFuncs.GetFileSize(p_sEco_ZbFilePath);
                // The upload time comes from PingBiaoDateTimeManager's database time, not the
                // local clock.
                pbZBEcoFile.PubUploadTime = PingBiaoDateTimeManager.Instance().GetDBCurrentDateTime();
                ziEvalHelper.InsertDataIntoTable(pbZBEcoFile);
            }

            //导入技术标
            if (File.Exists(p_sTech_ZbFilePath))
            {
                XmlDocument pbXmlDoc = new XmlDocument();
                pbXmlDoc.Load(p_sTech_ZbFilePath);
                // "//PbData" matches PbData elements at any depth, in document order.
                XmlNodeList tempNodeList = pbXmlDoc.SelectNodes("//PbData");
                for (int i = 0; i < tempNodeList.Count; i++)
                {
                    PingBiao_ZB_TechFile pbZBTechFile = new PingBiao_ZB_TechFile();
                    pbZBTechFile.Poid = Guid.NewGuid().ToString();
                    // Each PbData node needs FLMC, ZBXMMC, ZBXMNR and SortNo children. A missing
                    // one makes SelectSingleNode return null, and reading InnerText then throws.
                    pbZBTechFile.FirstZbCatalogName = CommonFuncs.ConvertObjToStr(tempNodeList[i].SelectSingleNode("FLMC").InnerText);
                    pbZBTechFile.ZbCatalogName = CommonFuncs.ConvertObjToStr(tempNodeList[i].SelectSingleNode("ZBXMMC").InnerText);
                    pbZBTechFile.ZbContentName = CommonFuncs.ConvertObjToStr(tempNodeList[i].SelectSingleNode("ZBXMNR").InnerText);
                    pbZBTechFile.SortNo = CommonFuncs.ConvertObjToInt(CommonFuncs.ConvertObjToStr(tempNodeList[i].SelectSingleNode("SortNo").InnerText));
                    // ZbLeaf is read from a keyword lookup rather than from the node, and only the
                    // exact string "1" selects the leaf path.
                    pbZBTechFile.ZbLeaf = CommonFuncs.GetExcelInputValueByKeyword(CommonFileNames.CommonContentName.pingbiao_techfile_leaf.ToString());
                    if ("1" == pbZBTechFile.ZbLeaf)
                    {
                        // The SJINFO text is turned into the file bytes; their length becomes
                        // FileSize on both records below.
                        byte[] tempZBFile = (byte[])CommonFuncs.ConvertObjToByte(tempNodeList[i].SelectSingleNode("SJINFO").InnerText);
                        /*添加文件头开始*/
                        PingBiao_ZB_TechFile tempPbZBTechFile = new PingBiao_ZB_TechFile();
                        tempPbZBTechFile.FileName = "招标文件.fsoc";
                        // The title is checked for "澄清" before "商务". A title containing both, such
                        // as "商务澄清", is classed as 澄清文件, and a title with neither becomes 技术文件.
                        if (-1 != tempNodeList[i].SelectSingleNode("ZBXMMC").InnerText.IndexOf("澄清"))
                        {
                            tempPbZBTechFile.ZbFile = "澄清文件";
                        }
                        else if (-1 != tempNodeList[i].SelectSingleNode("ZBXMMC").InnerText.IndexOf("商务"))
                        {
                            tempPbZBTechFile.ZbFile = "商务文件";
                        }
                        else
                        {
                            tempPbZBTechFile.ZbFile = "技术文件";
                        }
                        tempPbZBTechFile.Poid = Guid.NewGuid().ToString();
                        tempPbZBTechFile.BiaoDuanInfo_Guid = m_sBiaoDuanGuid;
                        tempPbZBTechFile.FileType = "1";
                        tempPbZBTechFile.FileSize = tempZBFile.Length;
                        tempPbZBTechFile.PubUploadTime = PingBiaoDateTimeManager.Instance().GetDBCurrentDateTime();
                        // The header record is inserted before the leaf record. It carries no
                        // catalog names or sort number, only the type label, file name, size and
                        // time.
                        ziEvalHelper.InsertDataIntoTable(tempPbZBTechFile);

                        tempPbZBTechFile = null;
                        /*添加文件头结束*/
                        pbZBTechFile.ZbFile = "fsoc_web";
                        pbZBTechFile.FileName = "招标文件.fsoc";

                        pbZBTechFile.BiaoDuanInfo_Guid = m_sBiaoDuanGuid;
                        pbZBTechFile.FileType = "1";
                        pbZBTechFile.FileSize = tempZBFile.Length;
                        pbZBTechFile.PubUploadTime = PingBiaoDateTimeManager.Instance().GetDBCurrentDateTime();
                        ziEvalHelper.InsertDataIntoTable(pbZBTechFile);
                        // The row is inserted first, and then the blob column is set and written
                        // with a separate update.
                        pbZBTechFile.SetBytes(PingBiao_ZB_TechFile.DBFieldName.ZbFileZip, tempZBFile);
                        ziEvalHelper.UpateBlobColumnValue(pbZBTechFile, PingBiao_ZB_TechFile.DBFieldName.ZbFileZip);
                        // continue skips the shared insert at the end of the loop, so a leaf row
                        // is inserted only once.
                        continue;
                    }
                    else
                    {
                        // Non-leaf rows store no file, so FileName and FileSize stay unset. They
                        // only get the type, section and time fields below before insertion.
                        pbZBTechFile.ZbFile = null;
                    }
                    pbZBTechFile.FileType = "1";
                    pbZBTechFile.BiaoDuanInfo_Guid = m_sBiaoDuanGuid;
                    pbZBTechFile.PubUploadTime = PingBiaoDateTimeManager.Instance().GetDBCurrentDateTime();
                    ziEvalHelper.InsertDataIntoTable(pbZBTechFile);

                }
            }
        }
    }
}
