using System;
using System.IO;

namespace Alvorio.QB.QingBiaoCommon
{
    /// <summary>
    /// 清标临时文件：程序目录 Temp\QB\ 下
    /// </summary>
    public class TempFileOperate
    {
        private readonly string _tempPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp", "QB");

        /// <summary>
        /// 拷贝文件到临时目录并命名为 fileName，返回其路径
        /// </summary>
        public string CopyFile(string sourceFile, string fileName)
        {
            Directory.CreateDirectory(_tempPath);
            string target = Path.Combine(_tempPath, fileName);
            File.Copy(sourceFile, target, true);
            return target;
        }

        /// <summary>
        /// 读取文件为内存流
        /// </summary>
        public Stream FileToStream(string fileName)
        {
            return new MemoryStream(File.ReadAllBytes(fileName));
        }

        /// <summary>
        /// 新建一次清标使用的SQLite数据库路径（每次一个新文件）
        /// </summary>
        public string GetDB3Path()
        {
            string dir = Path.Combine(_tempPath, "DB");
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, Guid.NewGuid().ToString("N") + ".db3");
        }

        /// <summary>
        /// 旧版清标使用的SQLite数据库路径（每次一个新文件）
        /// </summary>
        public string GetTempDB2Path()
        {
            string dir = Path.Combine(_tempPath, "DB");
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, Guid.NewGuid().ToString("N") + ".db2");
        }
    }
}
