using System;
using System.IO;
using System.IO.Compression;
using System.Xml;

namespace AlvorioSplitZTBFile
{
    /// <summary>
    /// 招标文件分解：招标文件为 Root/Content（或 Root/FileContent）中Base64编码的压缩包，包内根目录为 Data.xml
    /// </summary>
    public class ZBFileInfo
    {
        /// <summary>临时解压目录</summary>
        public string tmpPath;

        /// <summary>
        /// 解出招标文件的 Data.xml，返回其路径（tmpPath\Data\Data.xml，包内其它文件如 format.txt 在同一目录）
        /// </summary>
        public string SeparateZBFile(string zbFilePath)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(zbFilePath);
            XmlNode node = doc.SelectSingleNode("/Root/Content") ?? doc.SelectSingleNode("/Root/FileContent");
            if (node == null)
            {
                throw new Exception("招标文件内容为空");
            }
            DirectoryOpi.Exists(tmpPath, true);
            string datFile = Path.Combine(tmpPath, "Data.dat");
            File.WriteAllBytes(datFile, Convert.FromBase64String(node.InnerText));
            string dataPath = Path.Combine(tmpPath, "Data");
            if (Directory.Exists(dataPath))
            {
                Directory.Delete(dataPath, true);
            }
            ZipFile.ExtractToDirectory(datFile, dataPath);
            return Path.Combine(dataPath, "Data.xml");
        }

        /// <summary>
        /// 取招标文件的经济标部分：去掉 TechZbFile 节点后另存为 tmpPath\atta_EcoZbFile.zbid
        /// </summary>
        public string GetEcoXml(string zbFilePath)
        {
            XmlDocument ecoDoc = new XmlDocument();
            ecoDoc.XmlResolver = null;
            ecoDoc.Load(SeparateZBFile(zbFilePath));
            XmlNode package = ecoDoc.SelectSingleNode("/ZbPackage");
            if (package != null)
            {
                foreach (XmlNode tech in package.SelectNodes("TechZbFile"))
                {
                    package.RemoveChild(tech);
                }
            }
            string ecoFile = Path.Combine(tmpPath, "atta_EcoZbFile.zbid");
            if (File.Exists(ecoFile))
            {
                File.Delete(ecoFile);
            }
            ecoDoc.Save(ecoFile);
            return ecoFile;
        }
    }
}
