/*
 * Reads an XML file whose ZBFileContent or DYFileContent element holds a Base64-encoded zip
 * archive. The archive is written and unpacked into a new folder under the application's
 * Temp\MyProject directory, and the PBZB.xml inside it fills a ZBInfo with project attributes and
 * a normalised opening time. GetZBFileInfo returns null when the content element is absent; when
 * any later step throws, it logs the message and also returns null. GetIsDY only checks whether
 * the outer file contains a DYFileContent element and returns 1 or 0.
 */
using System;
using System.IO;
using System.Xml;
using System.Resources;
using System.Windows.Forms;
using TalmeLia.Bizlogic.Model;
using System.Runtime.InteropServices;
using Microsoft.Win32;
namespace TalmeLia.Bizlogic.Common
{
    /// <summary>
    /// 解析招标文件
    /// </summary>
    public class AnlsZBFile
    {
        /// <summary>
        /// 获取招标文件中的基本信息
        /// </summary>
        /// <param name="ZBFilePath"></param>
        /// <returns></returns>
        public ZBInfo GetZBFileInfo(string ZBFilePath)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // With the resolver set to null, the loader does not fetch external DTDs or
                // entities that the file references.
                doc.XmlResolver = null;
                doc.Load(ZBFilePath);
                // The union path takes the first element of either name anywhere in the document.
                // A file with neither element returns null without writing a log entry.
                XmlNode node = doc.SelectSingleNode("//ZBFileContent|//DYFileContent");
                if (node == null)
                {
                    return null;
                }
                string content = node.InnerText;
                // A malformed Base64 string throws FormatException here, and the catch below turns
                // that into a null result.
                byte[] buffer = System.Convert.FromBase64String(content);

                // Each call gets a new GUID-named folder, so repeated or concurrent extractions
                // never overwrite each other's temp.zip.
                string temp = Application.StartupPath + "\\Temp\\MyProject\\" + Guid.NewGuid().ToString();
                Directory.CreateDirectory(temp);
                File.WriteAllBytes(temp + "\\temp.zip", buffer);
                // PBZB.xml must sit at the archive root. If it is not there, the Load below throws
                // and the method returns null.
                Alvorio.ZTBIntelligentEvaluation.Common.ZipFile.UnZipFile(temp + "\\temp.zip", temp, "");
                string pbzbfile = temp + "\\PBZB.xml";


                ZBInfo zbinfo = new ZBInfo();
                XmlDocument docpbzb = new XmlDocument();
                docpbzb.XmlResolver = null;
                docpbzb.Load(pbzbfile);
                // Only the first XiangMuInfo element is read. If there is none, or if any
                // attribute read here other than BiaoDuanType is missing, the access throws and
                // the catch returns null.
                XmlNodeList nodes = docpbzb.GetElementsByTagName("XiangMuInfo");
                // The AreaName attribute is stored as AreaCode and passed to
                // SoftWareBiz.GetAreaName, which fills AreaName.
                zbinfo.AreaCode = nodes[0].Attributes["AreaName"].Value;
                zbinfo.AreaName = SoftWareBiz.GetAreaName(zbinfo.AreaCode);
                zbinfo.BiaoDuanName = nodes[0].Attributes["BiaoDuanMC"].Value;
                zbinfo.BiaoDuanNo = nodes[0].Attributes["BiaoDuanBM"].Value;
                zbinfo.PrjName = nodes[0].Attributes["XiangMuMC"].Value;
                zbinfo.ProjectType = nodes[0].Attributes["ProjectType"].Value;
                if (nodes[0].Attributes["BiaoDuanType"]!=null)
                {
                    zbinfo.BiaoDuanType = nodes[0].Attributes["BiaoDuanType"].Value;
                }
                zbinfo.UseZBTempName = nodes[0].Attributes["UseZBTempName"].Value;
                // The full opening-time bookmark is used first. Otherwise the value is built from
                // the day, hour and minute bookmarks: a day value with hour 9 and minute 30 gives
                // "<day> 9:30".
                XmlNode zbnode = docpbzb.SelectSingleNode("/XiangMuInfo/BiaoShu/ZBInfo/ZBInfoMx[@BookMarkName='开标时间完整']");
                if (zbnode != null && zbnode.Attributes["MarkValue"].Value != "")
                {
                    zbinfo.KaiBiaoDate = zbnode.Attributes["MarkValue"].Value;
                }
                else
                {
                    XmlNode kbTimenode = docpbzb.SelectSingleNode("/XiangMuInfo/BiaoShu/ZBInfo/ZBInfoMx[@BookMarkName='开标时间天']");
                    if (kbTimenode != null && kbTimenode.Attributes["MarkValue"].Value != "")
                    {
                        XmlNode hourNode = docpbzb.SelectSingleNode("/XiangMuInfo/BiaoShu/ZBInfo/ZBInfoMx[@BookMarkName='开标时间时']");
                        XmlNode minNode = docpbzb.SelectSingleNode("/XiangMuInfo/BiaoShu/ZBInfo/ZBInfoMx[@BookMarkName='开标时间分']");
                        if (hourNode != null && hourNode.Attributes["MarkValue"].Value != ""
                            && minNode != null && minNode.Attributes["MarkValue"].Value != "")
                        {
                            zbinfo.KaiBiaoDate = kbTimenode.Attributes["MarkValue"].Value + " " + hourNode.Attributes["MarkValue"].Value + ":" + minNode.Attributes["MarkValue"].Value;
                        }
                        else
                        {
                            // If the hour or minute bookmark is missing or empty, only the day
                            // value is used.
                            zbinfo.KaiBiaoDate = kbTimenode.Attributes["MarkValue"].Value;
                        }
                    }
                }
                if (zbinfo.KaiBiaoDate != null && zbinfo.KaiBiaoDate.Trim() != "")
                {
                    // Any non-empty text must parse as a date in the current culture, or
                    // Convert.ToDateTime throws and the result is null. A successful parse is
                    // rewritten as a 24-hour yyyy-MM-dd HH:mm:ss string.
                    zbinfo.KaiBiaoDate = Convert.ToDateTime(zbinfo.KaiBiaoDate).ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    // When there is no usable opening time, the field gets DateTime.MinValue
                    // written in the same format.
                    zbinfo.KaiBiaoDate = "0001-01-01 00:00:00";
                }
                return zbinfo;
            }
            catch (Exception ex)
            {
                Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("解析招标/答疑/资审文件失败：" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 判断文件是否是答疑文件
        /// </summary>
        /// <param name="ZBFilePath"></param>
        /// <returns></returns>
        public int GetIsDY(string ZBFilePath)
        {
            // This method has no catch, unlike GetZBFileInfo, so a missing or malformed file
            // throws to the caller.
            if (string.IsNullOrEmpty(ZBFilePath))
            {
                return 0;
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(ZBFilePath);
            // Only the presence of the element is checked; its content is not decoded.
            XmlNodeList nodes = doc.GetElementsByTagName("DYFileContent");
            if (nodes != null && nodes.Count > 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }
}
