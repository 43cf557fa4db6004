/*
 * Packs files and directories into zip archives with SharpZipLib and extracts them again, with one
 * extraction path going through the Xceed component instead. The Zip overloads form a chain: the
 * short forms work out an archive name and a base directory from the first path, and the
 * four-argument form collects every file, recursing through GetDirectoryFile, and writes each one
 * as an entry named relative to that base. The ZipDirectory overloads only choose where the
 * archive goes before joining that chain. UnZip writes entries beside each archive or into a
 * folder named after it, while the static UnZipFile extracts into a given folder with an optional
 * extension filter and password. Both SharpZipLib extraction paths check each entry with
 * IsInsideFolder and skip any entry whose resolved path falls outside the target folder.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Runtime.CompilerServices;
using XceedZipLib;

namespace Alvorio.ZTBIntelligentEvaluation.Common
{
    /// <summary>
    /// Zip压缩与解压类
    /// </summary>
    public class ZipFile
    {
        /// <summary>
        /// 将指定文件列表压缩成名为0\test0.txt.zip文件
        /// </summary>
        /// <param name="fileOrDirectory">要压缩的文件列表或文件夹</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Zip(params string[] fileOrDirectory)
        {
            // Uses compression level 6 as the default; the next overload derives the archive name
            // from the first path.
            this.Zip(6, fileOrDirectory);   //调用压缩
        }

        /// <summary>
        /// 将指定文件列表压缩成名为0\test0.txt.zip的文件（同时可以指定压缩级别）
        /// </summary>
        /// <param name="fileOrDirectory">要压缩的文件列表或文件夹</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Zip(int zipLevel, params string[] fileOrDirectory)
        {
            // Example: first path "C:\data\reports\" loses its trailing backslash and becomes
            // "C:\data\reports.zip"; a first path "C:\a\b.txt" gives "C:\a\b.txt.zip". A null or
            // empty list returns without creating anything.
            string zipedFileName = null;   //压缩包
            if (fileOrDirectory != null && fileOrDirectory.Length > 0)
            {
                zipedFileName = fileOrDirectory[0];
                if (zipedFileName.EndsWith("\\"))
                {
                    zipedFileName = zipedFileName.Substring(0, zipedFileName.Length - 1);
                }
            }
            else
            {
                return;
            }
            zipedFileName += ".zip";

            this.Zip(zipedFileName, zipLevel, fileOrDirectory); //调用压缩
        }

        /// <summary>
        /// 将指定文件列表压缩成名为test.zip的文件（带级别）
        /// </summary>
        /// <param name="fileOrDirectory">要打包的文件列表或文件夹</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Zip(string zipedFileName, int zipLevel, params string[] fileOrDirectory)
        {
            // The base directory is the parent of the first path: "C:\data\reports\" becomes
            // "C:\data\reports" and then "C:\data". A first path with no backslash makes
            // LastIndexOf return -1, and Substring then throws ArgumentOutOfRangeException.
            string currentDirectory = "";
            if (fileOrDirectory == null || fileOrDirectory.Length < 1)
            {
                return;
            }
            currentDirectory = fileOrDirectory[0];
            if (currentDirectory.EndsWith("\\"))
            {
                currentDirectory = currentDirectory.Substring(0, currentDirectory.Length - 1);
            }
            currentDirectory = currentDirectory.Substring(0, currentDirectory.LastIndexOf("\\"));
            Zip(zipedFileName, currentDirectory, zipLevel, fileOrDirectory);
        }

        /// <summary>
        /// 将指定文件和目录压缩成文件（带级别）
        /// </summary>
        /// <param name="zipedFileName">压缩文件名称</param>
        /// <param name="currentDirectory">当前目录</param>
        /// <param name="zipLevel">压缩级别</param>
        /// <param name="fileOrDirectory">当前文件或目录列表</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Zip(string zipedFileName, string currentDirectory, int zipLevel, params string[] fileOrDirectory)
        {
            //存储该路径下面的文件列表 
            ArrayList storageFilesList = new ArrayList();
            //ZipOutputStream用于将数据压缩成Zip文件
            ZipOutputStream zipOutputStream = null;
            // Paths that are neither an existing file nor an existing directory are dropped
            // without notice, and input order is kept.
            for (int fileEntryIndex = 0; fileOrDirectory != null && fileEntryIndex < fileOrDirectory.Length; fileEntryIndex++)
            {
                if (File.Exists(fileOrDirectory[fileEntryIndex]))    //如果是文件则把文件路径加入容器
                {
                    storageFilesList.Add(fileOrDirectory[fileEntryIndex]);  //把文件路径加入容器
                }
                else if (Directory.Exists(fileOrDirectory[fileEntryIndex]))   //如果是文件夹则把文件夹中的（子文件夹下的）文件路径加入容器
                {
                    //添加文件夹下的文件（递归算法）
                    this.GetDirectoryFile(fileOrDirectory[fileEntryIndex], storageFilesList);
                }
            }

            // The archive file is created only after at least one file has been found, so an empty
            // input leaves no zip on disk.
            if (storageFilesList.Count >= 1)
            {
                zipOutputStream = new ZipOutputStream(File.Create(zipedFileName));
            }
            else
            {
                return;
            }
            // SharpZipLib levels run from 0, which stores without compressing, to 9.
            zipOutputStream.SetLevel(zipLevel); //压缩级别

            int filesNum = 0;
            while (filesNum < storageFilesList.Count)
            {
                string filePathName = storageFilesList[filesNum].ToString();
                try
                {
                    using (FileStream fileStream = File.OpenRead(filePathName))     //打开压缩文件    
                    {

                        // The whole file is loaded into a buffer of its exact length with a single
                        // Read call.
                        byte[] buffer = new byte[fileStream.Length];

                        fileStream.Read(buffer, 0, buffer.Length);  //把压缩文件读到缓存流中

                        // Replace removes every case-sensitive occurrence of the base directory.
                        // With base "C:\data", the file "C:\data\reports\x.txt" becomes
                        // "\reports\x.txt" and then "reports\x.txt", which keeps the folder layout
                        // inside the archive.
                        string zipFileName = filePathName.Replace(currentDirectory, "");
                        if (zipFileName.StartsWith("\\"))
                        {
                            zipFileName = zipFileName.Substring(1);
                        }
                        //创建Zip包里的文件名实体
                        ZipEntry zipEntry = new ZipEntry(zipFileName);
                        // The entry is stamped with the time of zipping, not the file's own
                        // last-write time.
                        zipEntry.DateTime = DateTime.Now;   //设置修改时间

                        fileStream.Close();     //关闭文压缩文件
                        // PutNextEntry has to come before Write so that the bytes are stored under
                        // this entry.
                        zipOutputStream.PutNextEntry(zipEntry);
                        zipOutputStream.Write(buffer, 0, buffer.Length);    //压缩文件
                    }
                }
                catch
                {
                }
                // A file whose open or read throws is passed over by the empty catch, and the loop
                // goes on with the next file.
                filesNum++;
            }
            // Finish writes the archive's central directory; without it the zip cannot be read
            // back.
            zipOutputStream.Finish();
            zipOutputStream.Dispose();
        }

        /// <summary>
        /// 将当前目录下的所有文件压缩成zip包
        /// </summary>
        /// <param name="curretnDirectory">要压缩的目录</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ZipDirectory(string curretnDirectory)
        {
            string zipedFileName = curretnDirectory;    //压缩包名

            if (curretnDirectory == null)   //如果没有文件
            {
                return;
            }

            if (zipedFileName.EndsWith("\\"))
            {
                zipedFileName = zipedFileName.Substring(0, zipedFileName.Length - 1);
            }
            // Example: "C:\data\reports\" gives "reports.zip", so the archive becomes
            // "C:\data\reports\reports.zip" inside the zipped directory. Entry names are relative
            // to "C:\data", so they begin with "reports\".
            string directoryName = zipedFileName.Substring(zipedFileName.LastIndexOf("\\") + 1) + ".zip";
            zipedFileName = zipedFileName + "\\" + directoryName;    //要压缩的压缩包名称

            this.Zip(zipedFileName, 6, curretnDirectory);   //调用压缩

        }

        /// <summary>
        /// 将当前目录下的所有文件压缩成zip包
        /// </summary>
        /// <param name="curretnDirectory">要压缩的目录</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ZipDirectory(string curretnDirectory, int zipLevel)
        {
            if (curretnDirectory == null)   //如果没有文件
            {
                return;
            }
            string zipedFileName = curretnDirectory;    //压缩包名
            if (zipedFileName.EndsWith("\\"))
            {
                zipedFileName = zipedFileName.Substring(0, zipedFileName.Length - 1);

            }
            // Example: "C:\data\reports" gives "C:\data\reports.zip", which sits beside the
            // directory rather than inside it.
            zipedFileName += ".zip";    //要压缩的压缩包名称

            this.Zip(zipedFileName, zipLevel, curretnDirectory);   //调用压缩
        }

        /// <summary>
        /// 获取指定目录下所有文件路径（递归算法）
        /// </summary>
        /// <param name="parentDirectory">父级目录</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetDirectoryFile(string parentDirectory, ArrayList toStore)
        {
            //传入的参数就是一个目录，一个目录下又有文件夹，文件夹下又是文件夹...
            string[] files = Directory.GetFiles(parentDirectory);
            // Each directory's files are added before its subdirectories are walked, depth first.
            // Empty directories add nothing, so they do not appear in the archive.
            for (int i = 0; i < files.Length; i++)
            {
                toStore.Add(files[i]);
            }
            string[] directories = Directory.GetDirectories(parentDirectory);
            for (int i = 0; i < directories.Length; i++)
            {
                this.GetDirectoryFile(directories[i], toStore);   //递归算法文件夹下继续遍历其他文件夹
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnZip(UnzipType type, params string[] zipFile)
        {
            //ZipInputStream用于从Zip文件中读取数据
            ZipInputStream zipInputStream = null;
            // Archives are handled one after another, each with its own stream.
            for (int i = 0; i < zipFile.Length; i++)
            {
                zipInputStream = new ZipInputStream(File.OpenRead(zipFile[i]));
                try
                {
                    ZipEntry zipEntry;   //Zip包里的文件实体
                    string unzipPath = "";
                    // ToNewDirctory turns "C:\in\pack.zip" into "C:\in\pack"; the other mode uses
                    // the archive's own folder, "C:\in".
                    if(type == UnzipType.ToNewDirctory)
                    {
                        unzipPath = zipFile[i].Substring(0, zipFile[i].LastIndexOf("."));
                    }
                    else
                    {
                        unzipPath = zipFile[i].Substring(0, zipFile[i].LastIndexOf("\\"));
                    }
                    if(Directory.Exists(unzipPath) == false)
                    {
                        Directory.CreateDirectory(unzipPath);
                    }

                    while ((zipEntry = zipInputStream.GetNextEntry()) != null)
                    {
                        string saveFileName = zipEntry.Name;

                        // Joins the folder and the entry name with exactly one backslash.
                        if (unzipPath.EndsWith("\\"))
                        {
                            saveFileName = unzipPath.TrimEnd() + saveFileName;
                        }
                        else
                        {
                            saveFileName = unzipPath.TrimEnd() + "\\" + saveFileName;
                        }
                        // An entry such as "..\x.txt" under "C:\in\pack" resolves to
                        // "C:\in\x.txt", which lies outside the folder, so the entry is skipped.
                        if (!IsInsideFolder(unzipPath.TrimEnd(), saveFileName))
                        {
                            continue;
                        }
                        if (!string.Empty.Equals(saveFileName))
                        {
                            // The parent folder is created before the directory check, so a
                            // directory entry "sub/" still yields the folder "C:\in\pack\sub".
                            if (Directory.Exists(System.IO.Path.GetDirectoryName(saveFileName)) == false)   //如果不存在就创建文件夹
                            {
                                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(saveFileName));
                            }

                            if (zipEntry.IsDirectory)
                            {
                                continue;
                            }

                            FileStream fileStream = File.Create(saveFileName);

                            try
                            {
                                int readLength = 0;

                                int size = 0;

                                byte[] buffer = new byte[2048];

                                // Copies the entry in 2048-byte chunks, stopping when Read returns
                                // 0 or when the running total reaches zipInputStream.Length.
                                while (true)
                                {
                                    size = zipInputStream.Read(buffer, 0, buffer.Length);

                                    if (size > 0 && readLength < zipInputStream.Length)
                                    {
                                        readLength += size;
                                        fileStream.Write(buffer, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            catch
                            {
                            }
                            finally
                            {
                                // The output file is closed even when the copy fails.
                                fileStream.Close();
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // An exception stops the remaining archives from being processed, but this
                    // archive's stream is still closed first.
                    zipInputStream.Close();
                }
            }
            
        }

        /// <summary>
        /// 解压到与压缩包同名的目录下
        /// </summary>
        /// <param name="zipFile"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnZip(params string[] zipFile)
        {
            // Defaults to extracting into a folder named after each archive.
            this.UnZip(UnzipType.ToNewDirctory, zipFile);
        }

        /// <summary>
        /// 将指定的zip文件解压至指定的目录
        /// </summary>
        /// <param name="zipFile">压缩文件</param>
        /// <param name="unzipPath">解压到的路径</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnZipFile(string zipFile, string unzipPath, string password="")
        {
            // A null filter list means every entry is extracted.
            UnZipFile(zipFile, unzipPath, null, password);
        }

        /// <summary>
        /// 将指定的zip文件中的指定文件解压至指定的目录
        /// </summary>
        /// <param name="zipFile">压缩文件</param>
        /// <param name="unzipPath">解压到的路径</param>
        /// <param name="allowFiles">允许解压的文件扩展名</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnZipFile(string zipFile, string unzipPath, string[] allowFiles, string password)
        {
            if (!(Directory.Exists(unzipPath)))
            {
                Directory.CreateDirectory(unzipPath);
            }

            ArrayList alloywFilesList = null;//指定解压的文件列表
            if (allowFiles != null)
            {
                alloywFilesList = new ArrayList(allowFiles);
            }
            else
            {
                alloywFilesList = new ArrayList();
            }

            // This sets a static default code page, so it affects every later SharpZipLib use in
            // the process, not only this call. Entry names are GBK, as in the other copies of
            // this method.
            ZipStrings.CodePage = Encoding.GetEncoding("gbk").CodePage;

            ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(zipFile));
            // A password is set only when one is given, so unencrypted archives need no password.
            if (!string.IsNullOrEmpty(password))
                zipInputStream.Password = password;
            //解压后文件存放的路径，不存在就会创建 
            ZipEntry zipEntry = null;
            while ((zipEntry = zipInputStream.GetNextEntry()) != null)
            {
                // Same containment check as in UnZip, so entries that would escape unzipPath
                // through ".." are skipped.
                if (!IsInsideFolder(unzipPath, unzipPath + Path.DirectorySeparatorChar + zipEntry.Name))
                {
                    continue;
                }
                // For a directory entry such as "sub/", GetFileName returns "", so only its folder
                // is created and no file is written.
                string directoryName = Path.GetDirectoryName((unzipPath + Path.DirectorySeparatorChar + zipEntry.Name));
                string path = Path.GetFileName(zipEntry.Name);
                string extension = Path.GetExtension(zipEntry.Name);
                if (!Directory.Exists(directoryName))
                {
                    Directory.CreateDirectory(directoryName);
                }
                if (string.Empty != path)
                {
                    if (extension.Length > 0)
                    {
                        // Strips the leading dot, so ".txt" becomes "txt" and can be compared with
                        // the filter list.
                        extension = extension.Substring(1);
                    }
                    // An empty list lets every file through. The match is case-sensitive and has
                    // no leading dot, so the filter ["txt"] accepts "a.txt" but not "a.TXT".
                    if (alloywFilesList == null || alloywFilesList.Count <= 0 || alloywFilesList.Contains(extension))
                    {
                        // File.Create truncates any existing file with that name, so earlier
                        // extractions are overwritten.
                        FileStream fileStream = File.Create(unzipPath + Path.DirectorySeparatorChar + zipEntry.Name);
                        int size = 2048;
                        byte[] data = new byte[2048];

                        while (true)
                        {
                            size = zipInputStream.Read(data, 0, data.Length);

                            if (size > 0)
                            {
                                fileStream.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }
                        fileStream.Close();
                    }
                }
            }
            zipInputStream.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void XceedUnZipFile(string ZipFile, string PathTo, string FileName, string password)
        {
            XceedZipLib.XceedZipClass xd = new XceedZipLib.XceedZipClass();
            xd.License("XCEED-LICENSE-KEY");

            xd.ZipFilename = ZipFile;
            // The archive is listed while FilesToProcess is still empty, before the wanted file
            // name is set.
            xd.FilesToProcess = "";

            xd.ListZipContents();

            xd.UnzipToFolder = PathTo;
            xd.FilesToProcess = FileName;

            xd.ProcessSubfolders = false;
            // With PreservePaths off, the selected files are written straight into PathTo without
            // the archive's folders.
            xd.PreservePaths = false;
            xd.SkipIfExisting = false;

            xd.SkipIfNotExisting = false;
            xd.SkipIfOlderDate = false;
            xd.SkipIfOlderVersion = false;

            xd.EncryptionPassword = password;

            xd.Unzip();
        }

        private static bool IsInsideFolder(string folder, string target)
        {
            // GetFullPath resolves ".." segments, so the check compares the paths that will really
            // be written.
            string basePath = Path.GetFullPath(folder);
            // Adding a trailing separator stops a sibling such as "C:\in\pack2\x" from counting as
            // inside "C:\in\pack". The comparison ignores case.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(target).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// ToCurrentDirctory extracts beside the archive; ToNewDirctory extracts into a folder
        /// named after the archive with its extension removed.
        /// </summary>
        public enum UnzipType
        {
            ToCurrentDirctory = 0,
            ToNewDirctory = 1,
        }
    }
}
