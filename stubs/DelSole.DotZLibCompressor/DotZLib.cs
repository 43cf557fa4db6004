// Stand-in for DelSole.DotZLibCompressor.DotZLib (not on NuGet): only Decompress(source, target),
// which inflates a zlib file (0x78 header, at offset 0 or after a 4-byte length prefix) into the
// target file with System.IO.Compression.DeflateStream.
using System.IO;
using System.IO.Compression;

namespace DelSole.DotZLibCompressor
{
    public static class DotZLib
    {
        /// <summary>
        /// 解压zlib文件到目标文件
        /// </summary>
        public static void Decompress(string sourceFile, string destinationFile)
        {
            byte[] data = File.ReadAllBytes(sourceFile);
            int start = 0;
            if (data.Length > 4 && data[0] != 0x78 && data[4] == 0x78)
            {
                start = 4;
            }
            if (data.Length < start + 2 || data[start] != 0x78)
            {
                throw new InvalidDataException("不是zlib压缩文件");
            }
            // zlib头2字节之后为deflate数据（末尾4字节校验和由DeflateStream忽略）
            using (MemoryStream input = new MemoryStream(data, start + 2, data.Length - start - 2))
            using (DeflateStream inflater = new DeflateStream(input, CompressionMode.Decompress))
            using (FileStream output = File.Create(destinationFile))
            {
                inflater.CopyTo(output);
            }
        }
    }
}
