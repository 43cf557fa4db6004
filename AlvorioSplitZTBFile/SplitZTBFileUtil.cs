using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace AlvorioSplitZTBFile
{
    /// <summary>
    /// 多标段（压缩包）清单文件分解：包内各部分以文件名（不含扩展名）区分
    /// </summary>
    public class SplitZTBFileUtil
    {
        private static readonly string[] ZBKeys = { "ZBXMXX", "ZBSCLBL", "ZBJMFKSK", "ZBFBFXWJ" };
        private static readonly string[] TBKeys = { "TBBASEINFOR", "TBXMBM", "TBXMZDSCLBL", "TBWLDMB", "TBWLDXXSKB" };

        /// <summary>
        /// 招标清单文件：压缩包取包内第一个文件，否则即为文件本身
        /// </summary>
        public string GetZBQDFile(string zbQDFile)
        {
            if (!IsZip(zbQDFile))
            {
                return zbQDFile;
            }
            string path = Unzip(zbQDFile);
            return Directory.GetFiles(path, "*", SearchOption.AllDirectories).OrderBy(f => f).FirstOrDefault() ?? zbQDFile;
        }

        /// <summary>
        /// 投标清单文件是否为多部分压缩包
        /// </summary>
        public bool JudgeNXTBMultiQD(string tbQDFile)
        {
            if (!IsZip(tbQDFile))
            {
                return false;
            }
            using (ZipArchive zip = ZipFile.OpenRead(tbQDFile))
            {
                return zip.Entries.Any(e => TBKeys.Contains(Path.GetFileNameWithoutExtension(e.Name).ToUpper()));
            }
        }

        public Dictionary<string, string> SplitNXZBZipFile(string zbFile)
        {
            return Split(zbFile, ZBKeys);
        }

        public Dictionary<string, string> SplitNXTBZipFile(string tbFile)
        {
            return Split(tbFile, TBKeys);
        }

        /// <summary>
        /// 解压并按部分名返回各文件路径；Result 为 Success 或 Fail
        /// </summary>
        private Dictionary<string, string> Split(string file, string[] keys)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            try
            {
                string path = Unzip(file);
                foreach (string f in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
                {
                    string key = Path.GetFileNameWithoutExtension(f).ToUpper();
                    if (keys.Contains(key) && !dic.ContainsKey(key))
                    {
                        dic.Add(key, f);
                    }
                }
                dic["Result"] = "Success";
            }
            catch (Exception)
            {
                dic["Result"] = "Fail";
            }
            return dic;
        }

        private static bool IsZip(string file)
        {
            byte[] header = new byte[2];
            using (FileStream fs = File.OpenRead(file))
            {
                fs.Read(header, 0, 2);
            }
            return header[0] == 0x50 && header[1] == 0x4B;
        }

        private static string Unzip(string file)
        {
            string path = Path.Combine(Path.GetTempPath(), "SplitZTB", Guid.NewGuid().ToString());
            ZipFile.ExtractToDirectory(file, path);
            return path;
        }
    }
}
