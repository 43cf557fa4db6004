/*
 * Extracts a packed file from an XML document given by path into a fresh temporary folder.
 * SeparateBDFile copies the text of the BDFileContent element, byte by byte, into bd.tmp, has
 * FilesBase64Decoder turn it into bd.xml, and then calls getKzjQD. getKzjQD lists the files held
 * in bd.xml through GetBDFileTender, writes the first .gxtb entry as a .zip and unzips it into the
 * same folder.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Data;
using TalmeLia.QingBiao.Bizlogic.QingBiaoHelperr;
using AlvorioSplitZTBFile.Base64Encoding.FilesEncoding;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoCommon
{
    public class KzjOperate
    {
        /// <summary>
        /// 解密分割、解析、取出控制价指标文件
        /// </summary>
        /// <param name="kzjFilePath"></param>
        /// <returns></returns>
        public string SeparateBDFile(string kzjFilePath)
        {
            // A missing input yields "" without creating any folder.
            if (!File.Exists(kzjFilePath))
                return "";
            string fileTemp = "bd.tmp";
            // A new Guid on each call gives each extraction its own folder under Temp\QB\Kzj in
            // the application base directory; the folder is not removed here.
            string dirPath = string.Format("{0}Temp\\QB\\Kzj\\{1}{2}", System.AppDomain.CurrentDomain.BaseDirectory, Guid.NewGuid(), @"\");
            string bdFile = "bd.xml";
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }
            FileStream wStream = File.Open(dirPath + @"\" + fileTemp, FileMode.Create);
            XmlReader reader = XmlReader.Create(kzjFilePath);
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "BDFileContent")
                {
                    // Moves from the element onto its text node, whose value ReadValueChunk
                    // streams in chunks of up to 1000 characters.
                    reader.Read();
                    byte bb;
                    char[] cs = new char[1000];
                    int b;
                    while ((b = reader.ReadValueChunk(cs, 0, 1000)) > 0)
                    {
                        for (int i = 0; i < b; i++)
                        {
                            // Each character becomes one byte with the same code, so the content
                            // must be single-byte characters, and a code above 255 makes
                            // Convert.ToByte throw; spaces (32) are dropped.
                            bb = Convert.ToByte(cs[i]);
                            if (bb != 32)
                                wStream.WriteByte(bb);
                        }
                    }
                }
            }
            wStream.Close();
            reader.Close();
            // The decoder reads bd.tmp and writes bd.xml, the name getKzjQD then loads.
            new FilesBase64Decoder(dirPath + @"\" + fileTemp, (dirPath + @"\" + bdFile)).Decode();
            return getKzjQD(dirPath);
        }


        public string getKzjQD(string tempPath)
        {
            DataView dvCountBidding = GetBDFileTender(tempPath + @"\" + "bd.xml");
            foreach (DataRowView row in dvCountBidding)
            {
                // The extension match is exact and case-sensitive, and only the first .gxtb row is
                // handled.
                if (Path.GetExtension(row["FileName"].ToString()) == ".gxtb")
                {
                    byte[] bin = row["BinFile"] as byte[];
                    // Replace changes every ".gxtb" in the name, so a.gxtb becomes a.zip.
                    string fileName = row["FileName"].ToString().Replace(".gxtb", ".zip");
                    string filePath = tempPath + @"\" + fileName;
                    // A name that resolves outside tempPath, such as one containing ..\, is
                    // skipped instead of written.
                    if (!IsInsideFolder(tempPath, filePath))
                        continue;
                    File.WriteAllBytes(filePath, bin);
                    DownDllHelper.UnZipFile(filePath, tempPath, "");

                    // The returned path uses the .gxtb name inside tempPath, not the .zip just
                    // written; "" means there was no .gxtb entry.
                    return tempPath + @"\" + row["FileName"].ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// Appending the separator keeps C:\a\b from matching C:\a\bc\x; the comparison ignores
        /// case.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string basePath = Path.GetFullPath(baseFolder);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }


        //取出控制价中的每一项BDFile信息，返回控制价中的gtb文件
        public DataView GetBDFileTender(string BDXmlPath)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(@BDXmlPath);
            DataTable dt = new DataTable();
            dt.Columns.Add("Xh");//序号
            dt.Columns.Add("FileName");//文件名
            dt.Columns.Add("TenderLx");//类型
            dt.Columns.Add("BinFile", typeof(byte[]));//文件内容

            DataView dvCountBidding = dt.DefaultView;

            // Rows come from EconFile, then OtherFile, then OrgEncoFile nodes, in that order. Each
            // node needs the Xh, TenderName and TenderLx attributes, and BinFile stays DBNull when
            // the node has no child.
            XmlNodeList nlsStanCtrPriVolume = xmlDoc.SelectNodes("/XiangMuInfo/BiaoShu/KongZhiJia/EconFile");
            foreach (XmlNode node in nlsStanCtrPriVolume)
            {
                DataRow row = dvCountBidding.Table.NewRow();
                row["Xh"] = node.Attributes["Xh"].Value;
                row["FileName"] = node.Attributes["TenderName"].Value;
                row["TenderLx"] = node.Attributes["TenderLx"].Value;
                if (node.FirstChild != null)
                    row["BinFile"] = Convert.FromBase64String(node.FirstChild.InnerText);
                dvCountBidding.Table.Rows.Add(row);
            }
            XmlNodeList nlsStanCtrPriVolume2 = xmlDoc.SelectNodes("/XiangMuInfo/BiaoShu/KongZhiJia/OtherFile");
            foreach (XmlNode node in nlsStanCtrPriVolume2)
            {
                DataRow row = dvCountBidding.Table.NewRow();
                row["Xh"] = node.Attributes["Xh"].Value;
                row["FileName"] = node.Attributes["TenderName"].Value;
                row["TenderLx"] = node.Attributes["TenderLx"].Value;
                if (node.FirstChild != null)
                    row["BinFile"] = Convert.FromBase64String(node.FirstChild.InnerText);
                dvCountBidding.Table.Rows.Add(row);
            }
            XmlNodeList nlsStanCtrPriVolume3 = xmlDoc.SelectNodes("/XiangMuInfo/BiaoShu/KongZhiJia/OrgEncoFile");
            foreach (XmlNode node in nlsStanCtrPriVolume3)
            {
                DataRow row = dvCountBidding.Table.NewRow();
                row["Xh"] = node.Attributes["Xh"].Value;
                row["FileName"] = node.Attributes["TenderName"].Value;
                row["TenderLx"] = node.Attributes["TenderLx"].Value;
                if (node.FirstChild != null)
                    row["BinFile"] = Convert.FromBase64String(node.FirstChild.InnerText);
                dvCountBidding.Table.Rows.Add(row);
            }

            // AcceptChanges marks every row unchanged; the view has no filter or sort, so it lists
            // rows in the order they were added.
            dvCountBidding.Table.AcceptChanges();
            return dvCountBidding;

        }


    }
}
