// Stand-in for the Xceed Zip COM component (XceedZipLib.XceedZipClass): only the members the
// product calls; the real unzipping is handed to SharpZipLib. Like the COM component, Unzip
// reports failure by its return code (0 = success) instead of throwing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip;

namespace XceedZipLib
{
    public class XceedZipClass
    {
        private string _licenseKey;

        public string ZipFilename { get; set; }
        /// <summary>要处理的文件（通配符，多个用换行或 | 分隔；空为全部）</summary>
        public string FilesToProcess { get; set; }
        public string UnzipToFolder { get; set; }
        public bool ProcessSubfolders { get; set; } = true;
        public bool PreservePaths { get; set; } = true;
        public bool SkipIfExisting { get; set; }
        public bool SkipIfNotExisting { get; set; }
        public bool SkipIfOlderDate { get; set; }
        public bool SkipIfOlderVersion { get; set; }
        public string EncryptionPassword { get; set; }

        /// <summary>组件许可：只记下，解压不依赖它</summary>
        public void License(string key)
        {
            _licenseKey = key;
        }

        /// <summary>列出压缩包中与 FilesToProcess 相符的条目名</summary>
        public List<string> ListZipContents()
        {
            List<string> names = new List<string>();
            using (ICSharpCode.SharpZipLib.Zip.ZipFile zf = new ICSharpCode.SharpZipLib.Zip.ZipFile(ZipFilename))
            {
                foreach (ZipEntry entry in zf)
                {
                    if (entry.IsFile && IsSelected(entry.Name))
                        names.Add(entry.Name);
                }
            }
            return names;
        }

        /// <summary>解压到 UnzipToFolder；返回 0 成功，1 没有可处理的条目，2 出错（如密码不对）</summary>
        public int Unzip()
        {
            try
            {
                int count = 0;
                using (ICSharpCode.SharpZipLib.Zip.ZipFile zf = new ICSharpCode.SharpZipLib.Zip.ZipFile(ZipFilename))
                {
                    if (!string.IsNullOrEmpty(EncryptionPassword))
                        zf.Password = EncryptionPassword;
                    string root = Path.GetFullPath(UnzipToFolder);
                    foreach (ZipEntry entry in zf)
                    {
                        if (!entry.IsFile || !IsSelected(entry.Name))
                            continue;
                        string rel = PreservePaths ? entry.Name.Replace('\\', '/') : Path.GetFileName(entry.Name.Replace('\\', '/'));
                        string target = Path.GetFullPath(Path.Combine(root, rel));
                        if (!target.StartsWith(root.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                            continue;
                        bool exists = File.Exists(target);
                        if ((SkipIfExisting && exists) || (SkipIfNotExisting && !exists))
                            continue;
                        if (SkipIfOlderDate && exists && entry.DateTime < File.GetLastWriteTime(target))
                            continue;
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        using (Stream input = zf.GetInputStream(entry))
                        using (FileStream output = File.Create(target))
                        {
                            input.CopyTo(output);
                        }
                        count++;
                    }
                }
                return count > 0 ? 0 : 1;
            }
            catch (Exception)
            {
                return 2;
            }
        }

        private bool IsSelected(string entryName)
        {
            if (string.IsNullOrEmpty(FilesToProcess))
                return true;
            string name = entryName.Replace('\\', '/');
            foreach (string part in FilesToProcess.Split(new[] { '\r', '\n', '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string pattern = "^" + Regex.Escape(part.Trim().Replace('\\', '/')).Replace("\\*", ".*").Replace("\\?", ".") + "$";
                // 不带路径的通配符：ProcessSubfolders 时也匹配子文件夹里的文件名
                if (Regex.IsMatch(name, pattern, RegexOptions.IgnoreCase)
                    || (ProcessSubfolders && Regex.IsMatch(Path.GetFileName(name), pattern, RegexOptions.IgnoreCase)))
                    return true;
            }
            return false;
        }
    }
}
