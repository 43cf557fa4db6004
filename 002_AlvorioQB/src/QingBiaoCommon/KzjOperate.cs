/*
 * Unpacks a bid-section snapshot file into a fresh temporary folder and extracts one attachment
 * from it. SeparateBDFile streams the Base64 text inside the BDFileContent element into a text
 * file, has FilesBase64Decoder turn it into a zip in the same folder, then, by area code, hands
 * the folder to getFJKzjQD or getGXKzjQD. Both read kzjurl.xml through GetBDFileTender, which
 * gathers attachment and bid-info nodes into a DataView of names, ids and decoded bytes. They
 * write the first suitable entry to disk once IsInsideFolder confirms its path stays under the
 * target subfolder. An empty string means nothing was produced.
 */
using System;
using System.Data;
using System.Xml;
using System.Web;
using System.IO;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
using Alvorio.ZTBIntelligentEvaluation.Common;
using AlvorioSplitZTBFile.Base64Encoding.FilesEncoding;

namespace Alvorio.QB.QingBiaoCommon
{
    public class KzjOperate
    {
        #region 标段快照
        /// <summary>
        /// 标段解析功能 主入口 返回的临时目录地址
        /// </summary>
        /// <param name="kzjFilePath">标段快照文件地址</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SeparateBDFile(string kzjFilePath, string areaCode = "DQGuangXi")
        {
            if (!File.Exists(kzjFilePath))
            {
                return "";
            }

            string base64FileName = "Base64Info.txt"; //Base64编码临时文件名
            string zipFileName = "标段快照.zip"; //解码后的压缩包文件名
            // Each call gets its own GUID-named folder under the application base directory, so
            // concurrent imports do not share files; the folder is not removed here and prefixes
            // any returned path.
            string tempPath = System.AppDomain.CurrentDomain.BaseDirectory + "TemporaryImport" + "\\" + Guid.NewGuid().ToString() + "\\";

            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }

            //释放标段快照文件
            System.IO.FileStream fs = File.Open(tempPath + "\\" + base64FileName, FileMode.Create);

            #region 读取base64字符串
            XmlReader reader = XmlReader.Create(kzjFilePath);
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element || reader.Name != "BDFileContent")
                {
                    continue;
                }
                // Moves from the element start onto its text content, so ReadValueChunk can stream
                // it in 1000-character pieces instead of loading one huge string.
                reader.Read();

                char[] buffer = new char[1000];
                int charsRead;
                do
                {
                    // Read some characters.
                    charsRead = reader.ReadValueChunk(buffer, 0, buffer.Length);

                    for (int i = 0; i < charsRead; i++)
                    {
                        // Convert.ToByte throws OverflowException for any character above 255.
                        // Spaces (code 32) are dropped so only the encoded payload reaches the
                        // file.
                        byte value = Convert.ToByte(buffer[i]);
                        if (value == 32)
                            continue;

                        fs.WriteByte(value);
                    }
                } while (0 != charsRead);
            }

            // Closing the stream flushes the text file before the decoder opens it.
            fs.Close();
            reader.Close();
            #endregion

            FilesBase64Decoder decoder = new FilesBase64Decoder(tempPath + "\\" + base64FileName, tempPath + "\\" + zipFileName);

            #region 解压缩并解析Base64编码
            decoder.Decode();
            #endregion


            #region 解析附件 或者电子档案
            // The comparison is ordinal and case-sensitive, and any other area code, null
            // included, falls through to the empty result. DQGuangXi yields a PDF path and DQDiShi
            // a zip path.
            if ("DQGuangXi".Equals(areaCode))
            {
                return getFJKzjQD(tempPath);
            }
            else if ("DQDiShi".Equals(areaCode))
            {
                return getGXKzjQD(tempPath);
            }
            #endregion

            return "";
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getFJKzjQD(string tempPath)
        {
            #region 获取文件url
            DataView filePath = GetBDFileTender(tempPath + "kzjurl.xml");
            string attStr = "";
            // Rows come in the order GetBDFileTender added them, so the first qualifying
            // attachment wins and later ones are ignored.
            foreach (DataRowView row in filePath)
            {
                // string.Equals is case-sensitive here, so "a.PDF" matches but "a.pdf" is skipped.
                if (!".PDF".Equals(Path.GetExtension(row["name"].ToString())))
                {
                    continue;
                }
                byte[] buffer = row["blob"] as byte[];
                attStr = row["name"].ToString();
                // A name such as "..\x.pdf" that resolves outside FJ is skipped, and the loop
                // keeps looking.
                if (!IsInsideFolder(tempPath + "FJ\\", tempPath + "FJ\\" + attStr))
                {
                    continue;
                }
                // WriteAllBytes creates no directories, so the FJ folder must already exist under
                // tempPath.
                File.WriteAllBytes(tempPath + "FJ\\" + attStr, buffer);
                return tempPath + "FJ\\" + attStr;
            }
            return "";
            #endregion
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getGXKzjQD(string tempPath)
        {
            //附件解析字符串
            string FilesPath = "";

            #region 获取文件url
            DataView filePath = GetBDFileTender(tempPath + "kzjurl.xml");
            string attStr = "";
            foreach (DataRowView row in filePath)
            {
                // Only an exact lowercase ".zip" extension qualifies.
                if (!".zip".Equals(Path.GetExtension(row["name"].ToString())))
                {
                    continue;
                }
                byte[] buffer = row["blob"] as byte[];
                // An asterisk in the attachment name stands for a path separator here, so the zip
                // may be written into a subfolder under Files; the returned path points to that
                // file.
                attStr = row["name"].ToString().Replace(@"*", @"\");
                string filePathStr = tempPath + @"Files\" + attStr;
                if (!IsInsideFolder(tempPath + @"Files\", filePathStr))
                {
                    continue;
                }
                File.WriteAllBytes(filePathStr, buffer);
                // Extracts into tempPath itself, alongside kzjurl.xml and the Files folder.
                ZipFile.UnZipFile(filePathStr, tempPath, "");

                // The returned path is the one the zip was written to.
                FilesPath = filePathStr;
                return FilesPath;
            }

            return "";
            #endregion
        }

        private static bool IsInsideFolder(string baseFolder, string filePath)
        {
            string root = Path.GetFullPath(baseFolder);
            // The trailing separator stops sibling prefixes from passing: with root "C:\t\FJ\",
            // "C:\t\FJX\a.pdf" fails, whereas a bare "C:\t\FJ" would match it.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(filePath);
            // GetFullPath collapses ".." segments first, so resolved paths are compared, ignoring
            // case.
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 获取解压缩后的标段快照内容
        /// </summary>
        /// <param name="BDXmlPath">解压缩后内容</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataView GetBDFileTender(string BDXmlPath)
        {
            XmlDocument kzjurl = new XmlDocument();
            // With no resolver, external entities and DTD references are not fetched while
            // loading.
            kzjurl.XmlResolver = null;
            kzjurl.Load(BDXmlPath);
            DataView dv = null;

            DataTable dtBF = new DataTable();
            dtBF.Columns.Add("name");
            dtBF.Columns.Add("originalName");
            dtBF.Columns.Add("id");
            // Only blob is typed; the other columns hold strings. A node with no child leaves blob
            // as DBNull, which "as byte[]" later turns into null.
            dtBF.Columns.Add("blob", typeof(byte[]));
            dv = dtBF.DefaultView;

            //标段快照附件xml
            foreach (XmlNode node in kzjurl.SelectNodes("//attachment1"))
            {

                DataRow tmpRow = dv.Table.NewRow();
                // A missing name, originalName or id attribute makes .Value throw
                // NullReferenceException.
                tmpRow["name"] = node.Attributes["name"].Value;
                tmpRow["originalName"] = node.Attributes["originalName"].Value;
                tmpRow["id"] = node.Attributes["id"].Value;
                if (node.FirstChild != null)
                {
                    tmpRow["blob"] = Convert.FromBase64String(node.InnerText);
                }
                dv.Table.Rows.Add(tmpRow);
            }


            //投标文件附件xml
            foreach (XmlNode node in kzjurl.SelectNodes("//attachment2"))
            {
                DataRow tmpRow = dv.Table.NewRow();
                tmpRow["name"] = node.Attributes["name"].Value;
                tmpRow["originalName"] = node.Attributes["originalName"].Value;
                tmpRow["id"] = node.Attributes["id"].Value;
                if (node.FirstChild != null)
                {
                    tmpRow["blob"] = Convert.FromBase64String(node.InnerText);
                }
                dv.Table.Rows.Add(tmpRow);
            }

            //标书信息xml
            foreach (XmlNode node in kzjurl.SelectNodes("//bidInfo"))
            {
                DataRow tmpRow = dv.Table.NewRow();
                tmpRow["name"] = node.Attributes["name"].Value;
                // bidInfo nodes carry their original name in originalFileName rather than
                // originalName.
                tmpRow["originalName"] = node.Attributes["originalFileName"].Value;
                tmpRow["id"] = node.Attributes["id"].Value;

                if (node.FirstChild != null)
                {
                    tmpRow["blob"] = Convert.FromBase64String(node.InnerText);
                }
                dv.Table.Rows.Add(tmpRow);
            }

            // AcceptChanges marks every row Unchanged. The view lists attachment1 rows first, then
            // attachment2, then bidInfo.
            dv.Table.AcceptChanges();
            return dv;
        }
        #endregion
    }
}
