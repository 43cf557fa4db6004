using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using EvalZip = Alvorio.ZTBIntelligentEvaluation.Common.ZipFile;

namespace Tests.P004
{
    public class ZipFileTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "p004zip_" + Guid.NewGuid().ToString("N"));

        public ZipFileTests()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "src", "sub"));
            File.WriteAllText(Path.Combine(_dir, "src", "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(_dir, "src", "sub", "b.txt"), "beta");
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private string MakeEncryptedZip(string password)
        {
            string zip = Path.Combine(_dir, "enc.zip");
            using (ZipOutputStream zos = new ZipOutputStream(File.Create(zip)))
            {
                zos.Password = password;
                foreach (string name in new[] { "a.txt", "sub/b.txt" })
                {
                    zos.PutNextEntry(new ZipEntry(name));
                    byte[] data = File.ReadAllBytes(Path.Combine(_dir, "src", name));
                    zos.Write(data, 0, data.Length);
                }
            }
            return zip;
        }

        [Fact]
        public void Zip_then_UnZipFile_restores_the_folder_tree()
        {
            string src = Path.Combine(_dir, "src");
            string zip = Path.Combine(_dir, "plain.zip");
            new EvalZip().Zip(zip, src + Path.DirectorySeparatorChar, 6, src);

            string outDir = Path.Combine(_dir, "out");
            EvalZip.UnZipFile(zip, outDir);

            Assert.Equal("alpha", File.ReadAllText(Path.Combine(outDir, "a.txt")));
            Assert.Equal("beta", File.ReadAllText(Path.Combine(outDir, "sub", "b.txt")));
        }

        [Fact]
        public void UnZip_extracts_an_archive_with_a_folder_entry()
        {
            string zip = Path.Combine(_dir, "pkg.zip");
            using (ZipOutputStream zos = new ZipOutputStream(File.Create(zip)))
            {
                zos.PutNextEntry(new ZipEntry("sub/"));
                zos.PutNextEntry(new ZipEntry("sub/b.txt"));
                byte[] data = File.ReadAllBytes(Path.Combine(_dir, "src", "sub", "b.txt"));
                zos.Write(data, 0, data.Length);
            }

            // 解压到与压缩包同名的目录
            new EvalZip().UnZip(zip);

            Assert.Equal("beta", File.ReadAllText(Path.Combine(_dir, "pkg", "sub", "b.txt")));
        }

        [Fact]
        public void UnZipFile_with_password_and_extension_filter()
        {
            string zip = MakeEncryptedZip("pw1");
            string outDir = Path.Combine(_dir, "out");
            EvalZip.UnZipFile(zip, outDir, new[] { "txt" }, "pw1");
            Assert.Equal("beta", File.ReadAllText(Path.Combine(outDir, "sub", "b.txt")));

            // 只放行 xml：txt 条目不解压
            string outDir2 = Path.Combine(_dir, "out2");
            EvalZip.UnZipFile(zip, outDir2, new[] { "xml" }, "pw1");
            Assert.False(File.Exists(Path.Combine(outDir2, "a.txt")));
        }

        [Fact]
        public void XceedUnZipFile_extracts_only_the_named_entry()
        {
            string zip = MakeEncryptedZip("pw2");
            string outDir = Path.Combine(_dir, "x");
            Directory.CreateDirectory(outDir);

            EvalZip.XceedUnZipFile(zip, outDir, "a.txt", "pw2");

            Assert.Equal("alpha", File.ReadAllText(Path.Combine(outDir, "a.txt")));
            Assert.Empty(Directory.GetDirectories(outDir));
            Assert.Single(Directory.GetFiles(outDir));
        }
    }
}
