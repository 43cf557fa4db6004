/*
 * Reads bid-related XML files to pull out a bidder identifier, to check that an encrypted bidder
 * name matches the logged-in unit, and to check that a version value appears among a tender file's
 * section numbers. Each method loads its own file on every call. No state is kept between calls,
 * so they can be called in any order. The nested comparer orders directories by last write time,
 * which is how GetNewDBPath picks the newest install folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace Alvorio.QB.AnBiaoBizlogic
{
    /// <summary>
    /// 公共
    /// </summary>
    public class Common
    {
        /// <summary>
        /// 获取投标的投标单位
        /// </summary>
        /// <param name="TBInfoPath"></param>
        /// <returns></returns>
        public string GetTBDW(string TBInfoPath)
        {
            // Load errors are not caught here. A missing node or a missing 投标单位标记 attribute gives
            // an empty string.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(TBInfoPath);
            XmlNode node = xmlDoc.SelectSingleNode("/投标文件/基本信息/投标单位");
            if (node != null)
            {
                if (node.Attributes["投标单位标记"] != null)
                {
                    return node.Attributes["投标单位标记"].Value;
                }
            }
            return "";
        }

        /// <summary>
        /// 获取投标的投标单位
        /// </summary>
        /// <param name="TBInfoPath"></param>
        /// <returns></returns>
        public string GetTBEcoDW(string TBInfoPath)
        {
            // Delegates entirely to GetTBQDDW, so the same three-layout lookup and empty-string
            // fallbacks apply.
            return GetTBQDDW(TBInfoPath);
        }

        /// <summary>
        /// 获取投标签到xml文件中的投标单位
        /// </summary>
        /// <param name="TBQDPath"></param>
        /// <returns></returns>
        public string GetTBQDDW(string TBQDPath)
        {
            // Any exception while loading or querying the file yields an empty string instead of
            // propagating.
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(TBQDPath);
                // The layouts are tried in order, and the first node found decides the result. For
                // example, a file with tender/tenderBaseInfo but no 投标标识 attribute returns an
                // empty string without trying the other layouts.
                XmlNode node = xmlDoc.SelectSingleNode("/tender/tenderBaseInfo");
                if (node != null)
                {
                    if (node.Attributes["投标标识"] != null)
                    {
                        return node.Attributes["投标标识"].Value;
                    }
                    return "";
                }

                // Only the first tender element of a multi-tender file is consulted.
                node = xmlDoc.SelectSingleNode("/tenders/tender[1]/tenderBaseInfo");
                if (node != null)
                {
                    if (node.Attributes["投标单位"] != null)
                    {
                        return node.Attributes["投标单位"].Value;
                    }
                    return "";
                }

                // If this third node exists but lacks the 花名册标识 attribute, control falls through
                // to the final empty-string return.
                node = xmlDoc.SelectSingleNode("ROSTER_NODE_XPATH");
                if (node != null)
                {
                    if (node.Attributes["花名册标识"] != null)
                    {
                        return node.Attributes["花名册标识"].Value;
                    }
                }
                else
                {
                    return "";
                }


            }
            catch (Exception ex)
            {
                return "";
            }
           return "";
        }

        /// <summary>
        /// 判断.tbinfo文件中的投标单位名称与当前登录的投标单位名称是否一致
        /// </summary>
        /// <param name="TBDW"></param>
        /// <returns></returns>
        public bool CheckTBDW(string filePath, string TBDW)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(filePath);
            XmlNode dateNode = xmlDoc.SelectSingleNode("DATE_NODE_XPATH");
            if (dateNode == null)
            {
                // The second date query is used only when the first finds nothing.
                dateNode = xmlDoc.SelectSingleNode("DATE_NODE_FALLBACK_XPATH");
            }
            // A date on or before 1900-01-01 skips the name comparison entirely and accepts the
            // file. For example, 1899-12-31 returns true.
            if (Convert.ToDateTime(dateNode.InnerText) <= Convert.ToDateTime("1900-01-01"))
            {
                return true;
            }
            XmlNode node = xmlDoc.SelectSingleNode("/投标文件/基本信息/投标单位");
            if (node == null)
            {
                // The seal information node is the fallback source of the encrypted bidder string.
                node = xmlDoc.SelectSingleNode("/投标文件/电子印章防伪码/电子印章信息");
            }
            if (node != null)
            {
                StringBuilder str = new StringBuilder(node.InnerText.ToString().Length);
                // The CA helper is initialised before the node text is decrypted into the builder.
                AlvoRioCA.CAInit(171);
                AlvoRioCA.DecryptEx(node.InnerText.ToString(), str);
                // The decrypted text is split on ☆ after replacing 《工程所在地》 with 【工程所在地】. At least
                // 7 fields are required, and field index 5 is the unit name. For example,
                // a☆b☆c☆d☆e☆UnitX☆g gives 7 fields, and UnitX is compared.
                string[] strDWNameInfo = str.ToString().Replace("《工程所在地》", "【工程所在地】").Split(new char[] { '☆' });
                if (strDWNameInfo.Length >= 7)
                {
                    // The check is containment, not equality: it passes when the formatted login
                    // name contains the formatted decrypted name.
                    if (Alvorio.QB.QingBiaoHelper.QingBiaoCommonHelper.FormatDanWeiName(TBDW).Contains(Alvorio.QB.QingBiaoHelper.QingBiaoCommonHelper.FormatDanWeiName(strDWNameInfo[5].ToString())))
                    {
                        return true;
                    }
                    Log.Write2LogFiles("解密字符串 = " + strDWNameInfo[5].ToString());
                    return false;
                }
                else
                {
                    Log.Write2LogFiles("解密字符串格式不正确");
                    return false;
                }
            }
            else
            {
                Log.Write2LogFiles("node 为 null");
                return false;
            }
        }

        /// <summary>
        /// 获取最新安装的企业端安装路径
        /// </summary>
        /// <returns></returns>
        public string GetNewDBPath()
        {
            // The path is StartupPath\app\year\month\day with unpadded numbers, so month 3 becomes
            // 3, not 03.
            DirectoryInfo appDirectory = new DirectoryInfo(Application.StartupPath + "\\app\\" + DateTime.Now.Year.ToString() + "\\" + DateTime.Now.Month.ToString() + "\\" + DateTime.Now.Day.ToString());
            DirectoryInfo[] versionDirectory = appDirectory.GetDirectories();
            // The ascending sort by last write time puts the most recently written version folder
            // last.
            Array.Sort(versionDirectory, new DirectoryLastTimeComparer());
            return versionDirectory[versionDirectory.Length - 1].FullName + "\\log";
        }

        /// <summary>
        /// 比较 <标段编号>中的内容与<编标软件版本号>的值
        /// 如果在 为true，如果不在则为false
        /// </summary>
        /// <returns></returns>
        public bool CompareBDBH(string ZBFilePath, string TBInfoPath)
        {
            // BDBHDate stays empty when the 编标软件版本号 attribute is absent.
            string BDBHDate = "";
            string str = "";
            string[] tBQDInfos = new string[0];
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(TBInfoPath);
            XmlNode node = xmlDoc.SelectSingleNode("/投标文件/基本信息");
            if (node.Attributes["编标软件版本号"] != null)
            {
                BDBHDate = node.Attributes["编标软件版本号"].Value;
            }
            using (XmlReader reader = XmlReader.Create(ZBFilePath))
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        string name = reader.Name;
                        if (name == "标段编号")
                        {
                            // This advances the reader to the element's text. If several 标段编号
                            // elements exist, str ends with the last one's value.
                            reader.Read();
                            str = reader.Value;
                            if (str.Contains("★"))
                            {
                                // Trimming the trailing ★ avoids an empty last item, so A★B★ gives
                                // A and B. A later value without ★ leaves the earlier split in
                                // place.
                                tBQDInfos = str.TrimEnd(new char[] { '★' }).Split(new char[] { '★' });
                            }
                        }

                    }
                }
            }

            // The whole section-number string is compared first, then each ★-separated piece.
            if (str.Equals(BDBHDate))
            {
                return true;
            }

            foreach (string item in tBQDInfos)
            {
                if (item.Equals(BDBHDate))
                    return true;
            }

            return false;

        }

        public class DirectoryLastTimeComparer : IComparer<DirectoryInfo>
        {
            /// <summary>
            /// Orders directories by LastWriteTime ascending, so older folders sort first.
            /// </summary>
            public int Compare(DirectoryInfo x, DirectoryInfo y)
            {
                return x.LastWriteTime.CompareTo(y.LastWriteTime);
            }
        }
    }
}
