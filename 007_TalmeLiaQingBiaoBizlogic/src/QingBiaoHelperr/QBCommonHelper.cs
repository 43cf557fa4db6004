/*
 * Splits a bid file into separate economic and technical XML files, extracts ZIP archives with two
 * different libraries, builds grid column layouts bound to shared check results, opens a file in a
 * browser and checks numeric text. SeparateTB tells a ZIP package from plain XML by its first two
 * bytes: ZIP packages go through the SharpZipLib overload of UnZipFile, while plain XML is
 * streamed and split so both outputs carry the same project-info root element. FileDecode drops
 * the leading and trailing 256 bytes of a byte array, writes the rest as a ZIP and pulls one named
 * entry out with the Xceed overload. The two column builders map the same check names to column
 * sets and take their rows from GlobalQingBiao.gDate, which must already be filled. All members
 * are static and keep no state of their own, but the archive code writes into the folders it is
 * given and sets the process-wide SharpZipLib code page.
 */
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Common;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using System.Text.RegularExpressions;
using TalmeLia.QingBiao.Bizlogic.QingBiaoModel;
using Alvorio.CommonUI.Forms;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoHelperr
{
    /// <summary>
    /// 清标公用帮助类
    /// </summary>
    public class QBCommonHelper
    {
        /// <summary>
        /// 分离出经济标文件和技术标文文件
        /// </summary>
        public static dynamic SeparateTB(string tbFile)
        {
            // Working folder under the application base directory; both branches build their
            // output paths from it, and the plain-XML branch narrows it to a subfolder first.
            string tempPath = AppDomain.CurrentDomain.BaseDirectory + "Temp\\QB\\TBFileTemp";

            string pipingTechPath = "", mechanicalEcoPath = "";

            string QribiaoPath = "";

            // Only the first two bytes are read to choose the branch; the stream is closed at
            // once, before any extraction or parsing reopens the file.
            FileStream fs = File.OpenRead(tbFile);

            byte[] buffer = new byte[2];

            fs.Read(buffer, 0, 2);

            fs.Close();

            // "PK" is the signature at the start of a ZIP archive. A file shorter than two bytes
            // leaves the buffer zeroed, so it goes down the XML branch.
            if (buffer[0] == 'P'&& buffer[1] == 'K')
            {
                // No password is passed, so this only works for unencrypted packages. On failure
                // UnZipFile logs the error and rethrows it, so no paths are returned.
                UnZipFile(tbFile, tempPath, "");

                // In the ZIP branch these paths are only composed from the expected archive
                // layout, not checked for existence. The technical path and the info path both
                // point at the same extracted TB.xml.
                pipingTechPath = System.IO.Path.Combine(tempPath, "TB.xml");

                // The economic part is expected in a JingJibiao subfolder of the extracted
                // archive, under the name Echo.xml.
                mechanicalEcoPath = System.IO.Path.Combine(tempPath, "JingJibiao", "Echo.xml");
                QribiaoPath = System.IO.Path.Combine(tempPath, "TB.xml");
            }
            else
            {
                // A plain XML file is its own info file; only the economic and technical parts are
                // written out as new files.
                QribiaoPath = tbFile;

                // The split outputs go into a JingJibiao subfolder of the working folder, created
                // on first use.
                tempPath = System.IO.Path.Combine(tempPath, "JingJibiao");
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }

                mechanicalEcoPath = System.IO.Path.Combine(tempPath, "TB_Eco.xml");
                // Results from an earlier run are removed before the writers are opened, so each
                // call starts from fresh output files.
                if (File.Exists(mechanicalEcoPath))
                {
                    File.Delete(mechanicalEcoPath);
                }

                pipingTechPath = System.IO.Path.Combine(tempPath, "TB_Tech.xml");
                if (File.Exists(pipingTechPath))
                {
                    File.Delete(pipingTechPath);
                }

                System.Xml.XmlReaderSettings xmlReaderSettings = new System.Xml.XmlReaderSettings();
                // Fragment conformance lets the reader accept input that is not a single
                // well-formed document; whitespace and comments are dropped, so they are not
                // copied into the outputs.
                xmlReaderSettings.ConformanceLevel = System.Xml.ConformanceLevel.Fragment;
                xmlReaderSettings.IgnoreWhitespace = true;
                xmlReaderSettings.IgnoreComments = true;
                System.Xml.XmlReader reader = System.Xml.XmlReader.Create(tbFile, xmlReaderSettings);

                // Both writers emit UTF-8 and stay open for the whole read loop; they are closed
                // only after the loop ends, which also flushes what they wrote.
                XmlTextWriter ecoWriter = new XmlTextWriter(mechanicalEcoPath, Encoding.UTF8);
                XmlTextWriter techWriter = new XmlTextWriter(pipingTechPath, Encoding.UTF8);

                // The input is read forward once as a stream; only elements named XiangMuInfo,
                // BiaoShu and JingJiBiao are acted on, and all other nodes are passed over.
                while (reader.Read())
                {
                    if (reader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        //项目信息节点及其属性
                        if (reader.Name == "XiangMuInfo")
                        {
                            // The element name is saved before the attribute loop, because
                            // MoveToNextAttribute moves the reader so that Name then returns each
                            // attribute's name.
                            string nodeName = reader.Name;

                            // Attributes are collected first and written afterwards, because the
                            // start element must be written to each output before its attributes
                            // can be added.
                            System.Collections.Specialized.NameValueCollection atts = new System.Collections.Specialized.NameValueCollection();

                            while (reader.MoveToNextAttribute())
                            {
                                string attName = reader.Name;
                                string attValue = reader.Value;
                                atts.Add(attName, attValue);
                            }

                            // Each output starts with a UTF-8 XML declaration written as raw text,
                            // followed by an open XiangMuInfo element that is closed later, after
                            // a part has been copied into it.
                            ecoWriter.WriteRaw("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                            techWriter.WriteRaw("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                            ecoWriter.WriteStartElement(nodeName);
                            techWriter.WriteStartElement(nodeName);
                            // Enumerating a NameValueCollection yields its keys, so each
                            // XiangMuInfo attribute is copied with the same name and value into
                            // both outputs.
                            foreach (string attKey in atts)
                            {
                                techWriter.WriteAttributeString(attKey, atts[attKey]);
                                ecoWriter.WriteAttributeString(attKey, atts[attKey]);
                            }
                        }

                        // Whichever part is found, its whole subtree goes into its own file, and
                        // WriteEndElement then closes the XiangMuInfo element opened earlier.
                        // XiangMuInfo must therefore come before BiaoShu and JingJiBiao in the
                        // input, or there is no open element to close.
                        if (reader.Name == "BiaoShu")
                        {
                            // WriteNode copies the BiaoShu element with all its children and
                            // attributes into the technical file; the true argument also copies
                            // default attributes.
                            techWriter.WriteNode(reader.ReadSubtree(), true);
                            techWriter.WriteEndElement();
                        }
                        else if (reader.Name == "JingJiBiao")
                        {
                            // The JingJiBiao subtree goes to the economic file the same way, and
                            // its WriteEndElement closes that file's XiangMuInfo root.
                            ecoWriter.WriteNode(reader.ReadSubtree(), true);
                            ecoWriter.WriteEndElement();
                        }
                    }
                }
                // Closing the writers completes and flushes both output files; callers should read
                // them only after this method returns.
                reader.Close();
                ecoWriter.Close();
                techWriter.Close();
            }

            // Callers read the result through the dynamic member names TechPath, EcoPath and
            // tbInfoFilePath, so renaming any of them breaks callers without a compile error.
            dynamic result = new System.Dynamic.ExpandoObject();
            result.TechPath = pipingTechPath;
            result.EcoPath = mechanicalEcoPath;
            result.tbInfoFilePath = QribiaoPath;
            return result;
        }

        /// <summary>
        /// 新标书控件解密
        /// </summary>
        public static string FileDecode(byte[] oldfs, string tempPath, string fileType)
        {
            // The output is 512 bytes shorter than the input because 256 bytes are dropped at each
            // end. For example, 10,000 input bytes give 9,488 bytes, copied from index 256 through
            // 9,743. An input shorter than 512 bytes makes this allocation throw.
            byte[] newfs = new byte[oldfs.Length - 512];

            Array.Copy(oldfs, 256, newfs, 0, newfs.Length);

            // The trimmed bytes are written as decrypt.zip directly inside tempPath, which is
            // expected to have no trailing separator because a backslash is prepended here.
            File.WriteAllBytes(tempPath + "\\decrypt.zip", newfs);
            string tempTechUnZip = "";
            // fileType is joined to tempPath with no separator. File.Exists is false for a folder,
            // so this block also runs when the folder already exists; CreateDirectory then does
            // nothing and tempTechUnZip is still set.
            if (!File.Exists(tempPath + fileType))
            {
                Directory.CreateDirectory(tempPath + fileType);
                tempTechUnZip = tempPath + fileType;
            }

            // The earlier copy of the target file is deleted first, so the existence check after
            // extraction reflects only this run. File.Delete does not throw when the file is
            // absent.
            File.Delete(tempTechUnZip + "\\EflexLabelBar.ocx");
            // Uses the four-argument Xceed overload to extract only this one entry, with a
            // password, into the folder prepared above.
            QBCommonHelper.UnZipFile(tempPath + "\\decrypt.zip", tempTechUnZip, "EflexLabelBar.ocx", "YOUR-ZIP-PASSWORD");
            tempTechUnZip = tempTechUnZip + "\\EflexLabelBar.ocx";

            // If extraction produced no file, the method throws instead of returning a path to a
            // file that does not exist.
            if (!File.Exists(tempTechUnZip))
            {
                throw new Exception("新解密失败！！！");
            }

            // Returns the full path of the extracted file inside the fileType folder.
            return tempTechUnZip;
        }


        /// <summary>
        /// Xceed-based extraction of the single entry named FileName into PathTo, using the given
        /// password. No error handling here, so whatever the component throws reaches the caller.
        /// </summary>
        public static void UnZipFile(String ZipFile, String PathTo, String FileName, string password)
        {
            XceedZipLib.XceedZipClass xz = new XceedZipLib.XceedZipClass();

            // The component is licensed on each call before any other property is set; each call
            // creates a new instance.
            xz.License("YOUR-XCEED-LICENSE-KEY");
            xz.ZipFilename = ZipFile;
            // Contents are listed once with an empty file filter before the extraction settings
            // are applied.
            xz.FilesToProcess = "";
            xz.ListZipContents();
            xz.UnzipToFolder = PathTo;
            // From here the filter is narrowed to FileName, so Unzip processes only that entry and
            // not the whole archive.
            xz.FilesToProcess = FileName;
            xz.ProcessSubfolders = false;
            // With subfolder processing and path preservation off, and every skip condition off,
            // the entry is written straight into PathTo without its stored folders.
            xz.PreservePaths = false;
            xz.SkipIfExisting = false;
            xz.SkipIfExisting = false;
            xz.SkipIfNotExisting = false;
            xz.SkipIfOlderDate = false;
            xz.SkipIfOlderVersion = false;
            xz.EncryptionPassword = password;
            xz.Unzip();
        }

        /// <summary>
        /// 解压有加密的Zip文件
        /// </summary>
        /// <param name="zipFile">文件</param>
        /// <param name="unzipPath">解压路径</param>
        /// <returns></returns>
        public static void UnZipFile(string zipFile, string unzipPath, string password = "")
        {
            // SharpZipLib extraction of a whole archive, with an optional password, into
            // unzipPath.
            try
            {
                // The target folder is created if needed, so callers may pass a folder that does
                // not exist yet.
                if (!Directory.Exists(unzipPath))
                {
                    Directory.CreateDirectory(unzipPath);
                }

                // ZipStrings.CodePage is a static SharpZipLib setting: entry names are decoded as
                // GBK here, and the change also applies to any later SharpZipLib use in the same
                // process.
                ZipStrings.CodePage = Encoding.GetEncoding("gbk").CodePage;
                // The whole archive is loaded into memory before reading, so memory use grows with
                // archive size.
                ZipInputStream zipInputStream = new ZipInputStream(new MemoryStream(File.ReadAllBytes(zipFile)));
                // A password is set only when one is given; an empty string leaves the stream
                // without a password, as SeparateTB relies on.
                if (!string.IsNullOrEmpty(password))
                {
                    zipInputStream.Password = password;
                }
                // The base path gets a trailing separator so the prefix check below cannot match a
                // sibling folder. Without it, a base of C:\T would also accept C:\T2\a.xml.
                string basePath = Path.GetFullPath(unzipPath);
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    basePath += Path.DirectorySeparatorChar;
                }
                ZipEntry theEntry;
                // GetNextEntry returns null after the last entry, which ends the loop.
                while ((theEntry = zipInputStream.GetNextEntry()) != null)
                {
                    // GetFullPath resolves any ".." segments in the entry name, so the check below
                    // compares the real destination against the base folder.
                    string entryPath = Path.GetFullPath(unzipPath + Path.DirectorySeparatorChar + theEntry.Name);
                    // Entries whose resolved path falls outside the target folder are skipped
                    // silently rather than failing the whole extraction.
                    if (!entryPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    var directoryName = Path.GetDirectoryName(entryPath);
                    // An entry name ending in a separator is a folder entry: its file name is
                    // empty, so only its folder is created and no file is written.
                    string fileName = Path.GetFileName(theEntry.Name);
                    if (!Directory.Exists(directoryName))
                    {
                        Directory.CreateDirectory(directoryName);
                    }
                    if (fileName != String.Empty)
                    {
                        // File.Create overwrites any existing file of the same name; the using
                        // block closes it even if a read fails part way.
                        using (FileStream streamWriter = File.Create(entryPath))
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            // The entry is copied in 2,048-byte chunks until Read returns 0, which
                            // marks the end of the current entry, not of the archive.
                            while (true)
                            {
                                size = zipInputStream.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and rethrown, so the caller gets the exception and may be left
                // with a partly extracted folder.
                Log.Write2LogFiles("初始化清标失败--解压文件失败：" + ex.Message + Environment.NewLine + ex.StackTrace);
                throw;
            }
        }


        /// <summary>
        /// 设置几种结果列
        /// </summary>
        /// <param name="value">内部名称</param>
        /// <param name="borderColor">边框颜色</param>
        /// <param name="gridList">控件</param>
        /// <returns></returns>
        public static QBItemResult GetNewQBListColumn(string value, Color borderColor, DSkin.Controls.DSkinGridList gridList)
        {
            // Builds the grid columns and data source for one check result of the newer data
            // layout. value selects the set: for instance, with a grid 1,000 pixels wide the first
            // branch gives 150, 150, 150, 150, 200, 100 and 99 pixels. An unmatched value returns
            // an empty column list and a plain new object as data source.
            QBItemResult result = new QBItemResult();

            DskinFormHelper dskinFormHelper = new DskinFormHelper();

            // Stays a bare object when no branch matches, so the caller receives no rows for an
            // unknown name.
            object herfFormData = new object();

            List<DSkin.Controls.DSkinGridListColumn> listColums = new List<DSkin.Controls.DSkinGridListColumn>();

            if (value == "PingBiao_Eval_QingDanAccordCheck")
            {
                // Each width is a fraction of the grid width converted to int with
                // Convert.ToInt32, which rounds to the nearest integer, so 0.15 of 1,005 pixels
                // (150.75) gives 151.
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCNo", "单位工程编号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCName", "单位工程名称", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Bh", "清单项编码", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Mc", "清单项名称", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Summary", "不符合原因", Convert.ToInt32(gridList.Width * 0.2), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("StrError", "错误项", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                // The fractions in this set add up to the full grid width, and the last column is
                // one pixel narrower; most branches below follow the same pattern.
                listColums.Add(dskinFormHelper.GetColumn("StrRight", "正确项", Convert.ToInt32(gridList.Width * 0.1 - 1), borderColor, true));

                // Check results of this layout come from DicQDDataErrors under the same key as
                // value, and every column binds to the shared field names Bh, Mc, Summary,
                // StrError and StrRight.
                herfFormData = GlobalQingBiao.gDate.DicQDDataErrors["PingBiao_Eval_QingDanAccordCheck"];
            }
            else if (value == "PingBiao_TB_QingDanItem")
            {
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCNo", "单位工程编号", Convert.ToInt32(gridList.Width * 0.14), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCName", "单位工程名称", Convert.ToInt32(gridList.Width * 0.14), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Bh", "清单项编码", Convert.ToInt32(gridList.Width * 0.12), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Mc", "清单项名称", Convert.ToInt32(gridList.Width * 0.20), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Sl", "数量", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Dw", "单位", Convert.ToInt32(gridList.Width * 0.2), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Dj", "综合单价", Convert.ToInt32(gridList.Width * 0.1 - 1), borderColor, true, "C2"));

                // Item listings, unlike check results, are bound to their own lists rather than to
                // an entry of DicQDDataErrors.
                herfFormData = GlobalQingBiao.gDate.listQDTBQingDan;
            }
            else if (value == "PingBiao_Eval_MeasureAccordCheck")
            {
                listColums.Add(dskinFormHelper.GetColumn("Xh", "序号", Convert.ToInt32(gridList.Width * 0.10), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCNo", "单位工程编号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCName", "单位工程名称", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Mc", "项目名称", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Summary", "不符合原因", Convert.ToInt32(gridList.Width * 0.13), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Bh", "错误定位", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("StrError", "错误项", Convert.ToInt32(gridList.Width * 0.17), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("StrRight", "正确项", Convert.ToInt32(gridList.Width * 0.1 - 1), borderColor, true));

                herfFormData = GlobalQingBiao.gDate.DicQDDataErrors["PingBiao_Eval_MeasureAccordCheck"];
            }
            else if (value == "PingBiao_TB_MeasureItem")
            {
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCNo", "单位工程编号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCName", "单位工程名称", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("lb", "类别", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("xh", "序号", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("mc", "措施项目名称", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("fl", "数量", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Unit", "单位", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                // The price column binds to Hj here, while the older layout binds the same column
                // to je.
                listColums.Add(dskinFormHelper.GetColumn("Hj", "综合单价", Convert.ToInt32(gridList.Width * 0.1 - 1), borderColor, true));

                herfFormData = GlobalQingBiao.gDate.listQDCsXmQingDan;
            }
            else if (value == "PingBiao_Eval_OtherAccordCheck")
            {
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCNo", "单位工程编号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCName", "单位工程名称", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Xh", "序号", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Mc", "清单项名称", Convert.ToInt32(gridList.Width * 0.2), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Summary", "不符合原因", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Bh", "错误定位", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("StrError", "错误项", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                // This set's fractions also add up to the full width, but no column is shortened
                // by a pixel.
                listColums.Add(dskinFormHelper.GetColumn("StrRight", "正确项", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                herfFormData = GlobalQingBiao.gDate.DicQDDataErrors["PingBiao_Eval_OtherAccordCheck"];

            }
            else if (value == "PingBiao_Eval_QuFeiCheck")
            {
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCNo", "单位工程编号", Convert.ToInt32(gridList.Width * 0.14), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCName", "单位工程名称", Convert.ToInt32(gridList.Width * 0.14), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Mc", "费用项目", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("NumA", "取费基数", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                // The rate columns pass an extra "N4" argument to GetColumn, and the price column
                // in the listing branches passes "C2".
                listColums.Add(dskinFormHelper.GetColumn("NumB", "费率(%)", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "N4"));
                listColums.Add(dskinFormHelper.GetColumn("StrRight", "投标金额", Convert.ToInt32(gridList.Width * 0.2), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Bz2", "规定费率(%)", Convert.ToInt32(gridList.Width * 0.12), borderColor, true, "N4"));
                listColums.Add(dskinFormHelper.GetColumn("StrError", "计算金额", Convert.ToInt32(gridList.Width * 0.1 - 1), borderColor, true));


                herfFormData = GlobalQingBiao.gDate.DicQDDataErrors["PingBiao_Eval_QuFeiCheck"];
            }
            else if (value == "PingBiao_Eval_MathErrors")
            {
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCNo", "单位工程编号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCName", "单位工程名称", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Summary", "错误类型", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Bh", "错误定位", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                // The error message column takes 30 percent of the width, the largest share in
                // this set.
                listColums.Add(dskinFormHelper.GetColumn("CheckType", "错误信息", Convert.ToInt32(gridList.Width * 0.3), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("StrRight", "投标金额", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("StrError", "计算金额", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));

                herfFormData = GlobalQingBiao.gDate.DicQDDataErrors["PingBiao_Eval_MathErrors"];
            }
            else if (value == "QualificationInfoEntity")
            {
                // The last four branches (qualifications, project-manager projects, bad behaviour
                // and warnings) are shared with the older layout and give the same columns and
                // lists.
                listColums.Add(dskinFormHelper.GetColumn("Xu", "序", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("ZiZhiName", "资质名称", Convert.ToInt32(gridList.Width * 0.30), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("ZiZhiExpDate", "资质有效期", Convert.ToInt32(gridList.Width * 0.30), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("IfOutDate", "是否过期", Convert.ToInt32(gridList.Width * 0.30 - 1), borderColor, true));
                herfFormData = GlobalQingBiao.gDate.listQualificationInfo;
            }
            else if (value == "PMProject")
            {
                listColums.Add(dskinFormHelper.GetColumn("Xu", "序", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("ProjectName", "工程名称", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("PMName", "项目经理", Convert.ToInt32(gridList.Width * 0.10), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("ZhongBiaoDate", "中标时间", Convert.ToInt32(gridList.Width * 0.20), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("ZhongBiaoMoneyDes", "中标金额(元)", Convert.ToInt32(gridList.Width * 0.20), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("GongQi", "工期(天)", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("AreaName", "地区名称", Convert.ToInt32(gridList.Width * 0.20 - 1), borderColor, true));

                herfFormData = GlobalQingBiao.gDate.listPMProject;
            }
            else if (value == "BadBehavior")
            {
                listColums.Add(dskinFormHelper.GetColumn("Xu", "序", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("BadBehaviorTitle", "不良行为名称", Convert.ToInt32(gridList.Width * 0.3), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Person", "人员", Convert.ToInt32(gridList.Width * 0.3), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("PubDate", "公布时间", Convert.ToInt32(gridList.Width * 0.3), borderColor, true));
                herfFormData = GlobalQingBiao.gDate.listBadBehavior;
            }
            else if (value == "OriginalWarnEntity")
            {
                listColums.Add(dskinFormHelper.GetColumn("Xu", "序", Convert.ToInt32(gridList.Width * 0.10), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("PageNo", "页数", Convert.ToInt32(gridList.Width * 0.45), borderColor, true));
                // With three columns of 0.10, 0.45 and 0.45, the last is shortened by two pixels
                // instead of one.
                listColums.Add(dskinFormHelper.GetColumn("Details", "详情", Convert.ToInt32(gridList.Width * 0.45 - 2), borderColor, true));
                herfFormData = GlobalQingBiao.gDate.listOriginalWarn;
            }

            // The column list and the data source are returned together, so callers bind both to
            // the grid from a single result.
            result.dataSource = herfFormData;
            result.listColumn = listColums;
            return result;
        }

        /// <summary>
        /// 设置老版本验证结果列
        /// </summary>
        /// <param name="value">内部名称</param>
        /// <param name="borderColor">边框颜色</param>
        /// <param name="gridList">控件</param>
        /// <returns></returns>
        public static QBItemResult GetOldQBListColumn(string value, Color borderColor, DSkin.Controls.DSkinGridList gridList)
        {
            // Same column sets and widths as the newer builder for the same value strings, but
            // bound to the older per-check lists in gDate, with field names that differ from check
            // to check instead of the shared Bh/Mc/StrError fields.
            QBItemResult result = new QBItemResult();

            DskinFormHelper dskinFormHelper = new DskinFormHelper();

            object herfFormData = new object();

            List<DSkin.Controls.DSkinGridListColumn> listColums = new List<DSkin.Controls.DSkinGridListColumn>();

            if (value == "PingBiao_Eval_QingDanAccordCheck")
            {
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCNo", "单位工程编号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCName", "单位工程名称", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("QingDanNO", "清单项编码", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("QingDanName", "清单项名称", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("ErrorType", "不符合原因", Convert.ToInt32(gridList.Width * 0.2), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("ErrorContent", "错误项", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("RightContent", "正确项", Convert.ToInt32(gridList.Width * 0.1 - 1), borderColor, true));
                // Each older check has its own list in gDate rather than a shared dictionary, so
                // adding a check here also needs a matching list there.
                herfFormData = GlobalQingBiao.gDate.listQingDanAccordCheck;
            }
            else if (value == "PingBiao_TB_QingDanItem")
            {
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCNo", "单位工程编号", Convert.ToInt32(gridList.Width * 0.14), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCName", "单位工程名称", Convert.ToInt32(gridList.Width * 0.14), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("QingDanNO", "清单项编码", Convert.ToInt32(gridList.Width * 0.12), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("QingDanName", "清单项名称", Convert.ToInt32(gridList.Width * 0.20), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Quantity", "数量", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Unit", "单位", Convert.ToInt32(gridList.Width * 0.2), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("ZongHeUnitPrice", "综合单价", Convert.ToInt32(gridList.Width * 0.1 - 1), borderColor, true, "C2"));

                herfFormData = GlobalQingBiao.gDate.listQingDanItem;
            }
            else if (value == "PingBiao_Eval_MeasureAccordCheck")
            {
                listColums.Add(dskinFormHelper.GetColumn("XH", "序号", Convert.ToInt32(gridList.Width * 0.10), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCNo", "单位工程编号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCName", "单位工程名称", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("MeasureItemName", "项目名称", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("ErrorType", "不符合原因", Convert.ToInt32(gridList.Width * 0.13), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("ErrorDescription", "错误定位", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("ErrorContent", "错误项", Convert.ToInt32(gridList.Width * 0.17), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("RightContent", "正确项", Convert.ToInt32(gridList.Width * 0.1 - 1), borderColor, true));

                herfFormData = GlobalQingBiao.gDate.listMeasureAccordCheck;
            }
            else if (value == "PingBiao_TB_MeasureItem")
            {
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCNo", "单位工程编号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCName", "单位工程名称", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("lb", "类别", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("xh", "序号", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("mc", "措施项目名称", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("fl", "数量", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Unit", "单位", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                // The price column binds to je in this layout; the newer builder uses Hj for the
                // same column.
                listColums.Add(dskinFormHelper.GetColumn("je", "综合单价", Convert.ToInt32(gridList.Width * 0.1 - 1), borderColor, true));

                herfFormData = GlobalQingBiao.gDate.listMeasuresXMCheck;
            }
            else if (value == "PingBiao_Eval_OtherAccordCheck")
            {
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCNo", "单位工程编号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCName", "单位工程名称", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("XH", "序号", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("ItemName", "清单项名称", Convert.ToInt32(gridList.Width * 0.2), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("ErrorType", "不符合原因", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("ErrorDescription", "错误定位", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("ErrorContent", "错误项", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("RightContent", "正确项", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                herfFormData = GlobalQingBiao.gDate.listOtherAccordCheck;
            }
            else if (value == "PingBiao_Eval_QuFeiCheck")
            {
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCNo", "单位工程编号", Convert.ToInt32(gridList.Width * 0.14), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCName", "单位工程名称", Convert.ToInt32(gridList.Width * 0.14), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("QuFeiName", "费用项目", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("QuFeiJS", "取费基数", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("FeiLv", "费率(%)", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "N4"));
                listColums.Add(dskinFormHelper.GetColumn("TouBiaoPriced", "投标金额", Convert.ToInt32(gridList.Width * 0.2), borderColor, true));
                // The prescribed-rate column binds to GuiDingFL_show, and its "N4" argument
                // matches the newer layout.
                listColums.Add(dskinFormHelper.GetColumn("GuiDingFL_show", "规定费率(%)", Convert.ToInt32(gridList.Width * 0.12), borderColor, true, "N4"));
                listColums.Add(dskinFormHelper.GetColumn("CalPrice", "计算金额", Convert.ToInt32(gridList.Width * 0.1 - 1), borderColor, true));

                herfFormData = GlobalQingBiao.gDate.listQuFeiCheck;
            }
            else if (value == "PingBiao_Eval_MathErrors")
            {
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCNo", "单位工程编号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("DanWeiGCName", "单位工程名称", Convert.ToInt32(gridList.Width * 0.15), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Formula", "错误类型", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("ErrorDW", "错误定位", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("TSXX", "错误信息", Convert.ToInt32(gridList.Width * 0.3), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("TotalPrice", "投标金额", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("CalTotalPrice", "计算金额", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                herfFormData = GlobalQingBiao.gDate.listMathErrors;
            }
            else if (value == "QualificationInfoEntity")
            {
                listColums.Add(dskinFormHelper.GetColumn("Xu", "序", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("ZiZhiName", "资质名称", Convert.ToInt32(gridList.Width * 0.30), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("ZiZhiExpDate", "资质有效期", Convert.ToInt32(gridList.Width * 0.30), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("IfOutDate", "是否过期", Convert.ToInt32(gridList.Width * 0.30 - 1), borderColor, true));
                herfFormData = GlobalQingBiao.gDate.listQualificationInfo;
            }
            else if (value == "PMProject")
            {
                listColums.Add(dskinFormHelper.GetColumn("Xu", "序", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("ProjectName", "工程名称", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("PMName", "项目经理", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("ZhongBiaoDate", "中标时间", Convert.ToInt32(gridList.Width * 0.2), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("ZhongBiaoMoneyDes", "中标金额(元)", Convert.ToInt32(gridList.Width * 0.2), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("GongQi", "工期(天)", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("AreaName", "地区名称", Convert.ToInt32(gridList.Width * 0.2 - 1), borderColor, true));
                herfFormData = GlobalQingBiao.gDate.listPMProject;
            }
            else if (value == "BadBehavior")
            {
                listColums.Add(dskinFormHelper.GetColumn("Xu", "序", Convert.ToInt32(gridList.Width * 0.1), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("BadBehaviorTitle", "不良行为名称", Convert.ToInt32(gridList.Width * 0.3), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Person", "人员", Convert.ToInt32(gridList.Width * 0.3), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("PubDate", "公布时间", Convert.ToInt32(gridList.Width * 0.3), borderColor, true));
                herfFormData = GlobalQingBiao.gDate.listBadBehavior;
            }
            else if (value == "OriginalWarnEntity")
            {
                listColums.Add(dskinFormHelper.GetColumn("Xu", "序", Convert.ToInt32(gridList.Width * 0.10), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("PageNo", "页数", Convert.ToInt32(gridList.Width * 0.45), borderColor, true));
                listColums.Add(dskinFormHelper.GetColumn("Details", "详情", Convert.ToInt32(gridList.Width * 0.45 - 2), borderColor, true));
                herfFormData = GlobalQingBiao.gDate.listOriginalWarn;
            }

            result.dataSource = herfFormData;
            result.listColumn = listColums;
            return result;
        }



        /// <summary>
        /// 调用web浏览器运行指定的文件
        /// </summary>
        /// <param name="fileUrl">文件</param>
        /// <returns></returns>
        public static void CallWebBrowserRun(string fileUrl)
        {
            // Three launch methods are tried in order, each only if the previous one threw: the
            // browser executable by bare name, then its full path under Program Files, then
            // fileUrl itself as the process to start.
            try
            {
                Process process = new Process();
                process.StartInfo.FileName = "IEXPLORE.EXE";
                process.StartInfo.Arguments = fileUrl;
                process.Start();
            }
            catch
            {
                try
                {
                    // Second attempt: the full path under the Program Files folder that
                    // Environment reports for the current process.
                    Process.Start(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Internet Explorer\\iexplore.exe"), fileUrl);
                }
                catch
                {
                    try
                    {
                        // Last attempt: fileUrl itself is given to Process.Start as the file to
                        // run, with no browser named.
                        Process process = new Process();
                        process.StartInfo.FileName = fileUrl;
                        process.Start();
                    }
                    catch
                    {
                        // Only after all three attempts fail is a modal warning shown; no
                        // exception reaches the caller.
                        MessageForm messageForm = new MessageForm("您的浏览器出现故障，请联系客服进行修复或重新安装！", MessageForm.eMessageType.Warning);
                        messageForm.ShowDialog();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 验证string类型数字
        /// </summary>
        /// <param name="num">数值</param>
        /// <returns></returns>
        public static bool CheckIsNum(string num)
        {
            // One leading "+" or "-" is removed before the digits are checked. The input must be
            // non-null and non-empty, or Substring throws. "+-1" becomes "-1", which then fails
            // the digit check.
            num = num.Substring(0, 1) == "+" || num.Substring(0, 1) == "-" ? num.Substring(1) : num;
            // Splitting on '.' gives one part for an integer and two for a decimal, so "-12.5"
            // yields "12" and "5".
            string[] strArray = num.Split('.');
            // More than one decimal point fails, so "1.2.3" gives three parts and returns false.
            if (strArray.Length > 2)
            {
                return false;
            }
            if (strArray.Length < 1)
            {
                return false;
            }
            foreach (string str in strArray)
            {
                // Each part must be non-empty, so "12." and ".5" both fail. Parts are trimmed
                // before matching, so " 12 " passes. The .NET \d class also accepts non-ASCII
                // Unicode digits.
                if (string.IsNullOrEmpty(str) || !Regex.IsMatch(str.Trim(), "^\\d*$"))
                {
                    return false;
                }
            }
            // Reached only when every part holds digits only, with at most one decimal point and
            // an optional sign in front.
            return true;
        }
    }
}
