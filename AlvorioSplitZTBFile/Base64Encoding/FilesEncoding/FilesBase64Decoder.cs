using System;
using System.IO;
using System.IO.Compression;

namespace AlvorioSplitZTBFile.Base64Encoding.FilesEncoding
{
    /// <summary>
    /// Base64文本文件解码为二进制文件；解出的是压缩包时一并解压到其所在目录
    /// </summary>
    public class FilesBase64Decoder
    {
        private readonly string _inputFile;
        private readonly string _outputFile;

        public FilesBase64Decoder(string inputFile, string outputFile)
        {
            _inputFile = inputFile;
            _outputFile = outputFile;
        }

        public void Decode()
        {
            byte[] bytes = Convert.FromBase64String(File.ReadAllText(_inputFile).Trim());
            File.WriteAllBytes(_outputFile, bytes);
            if (bytes.Length > 1 && bytes[0] == 0x50 && bytes[1] == 0x4B)
            {
                using (ZipArchive zip = ZipFile.OpenRead(_outputFile))
                {
                    string root = Path.GetFullPath(Path.GetDirectoryName(_outputFile)) + Path.DirectorySeparatorChar;
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        string target = Path.GetFullPath(Path.Combine(root, entry.FullName));
                        if (!target.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        if (string.IsNullOrEmpty(entry.Name))
                        {
                            Directory.CreateDirectory(target);
                            continue;
                        }
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        entry.ExtractToFile(target, true);
                    }
                }
            }
        }
    }
}
