using System.IO;

namespace AlvorioSplitZTBFile
{
    /// <summary>
    /// 目录操作
    /// </summary>
    public static class DirectoryOpi
    {
        /// <summary>
        /// 目录是否存在；不存在且 isCreate 为 true 时创建
        /// </summary>
        public static bool Exists(string path, bool isCreate)
        {
            if (Directory.Exists(path))
            {
                return true;
            }
            if (isCreate)
            {
                Directory.CreateDirectory(path);
            }
            return false;
        }
    }
}
