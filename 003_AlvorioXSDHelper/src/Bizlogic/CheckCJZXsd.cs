/*
 * Unpacks a zipped listing package into a fresh temporary folder, reads the schema version from
 * its main content XML, and validates that file and every file it references against XSD schemas
 * under the application folder. The schema folder is chosen from the area code and version, and
 * the schema files from the version and qdType. XsdCheck runs one schema validation and gathers
 * errors through the Doc_Validate callback into the shared ValidateInfos list. XSDCheckQD joins
 * all returned errors and caught exception messages into one string and reports success only when
 * that string stays empty.
 */
using Alvorio.KF11b.Bizlogic.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using ZipFile = Alvorio.ZTBIntelligentEvaluation.Common.ZipFile;

namespace Alvorio.XSDHelper.Bizlogic
{
    public class CheckCJZXsd
    {
        /// <summary>
        /// Shared error buffer filled by Doc_Validate. XsdCheck clears it and returns this same
        /// instance, so a caller must use the result before the next XsdCheck call empties it.
        /// </summary>
        List<string> ValidateInfos = new List<string>();

        /// <summary>
        /// Throws unless path resolves inside baseFolder; otherwise returns path unchanged, not its
        /// full form. The check is case-insensitive.
        /// </summary>
        private static string EnsureInFolder(string baseFolder, string path)
        {
            // The trailing separator stops a sibling from matching by prefix: with base "C:\app",
            // "C:\application\x" fails against "C:\app\", and "C:\app\..\x" resolves to "C:\x" and
            // also fails.
            string fullBase = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            if (!fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("路径不在指定目录内: " + path);
            }
            return path;
        }

        /// <summary>
        /// Returns the 'XSD版本' attribute of the root '业务对象' element of the content file. On any
        /// failure, such as a missing file, root or attribute, it logs the exception and returns
        /// "".
        /// </summary>
        private string GetZBQDVersion(string qdPath)
        {
            string message = "";
            try
            {
                // The file name is appended directly, so qdPath must already end with a directory
                // separator.
                string FileName = qdPath + "WDK_205_content.xml";
                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.Load(FileName);
                message = (xDoc.SelectSingleNode("业务对象").Attributes["XSD版本"].Value.ToString());
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("程序出现异常:" + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
            return message;
        }
        /// <summary>
        /// xsd检测清单数据
        /// </summary>
        /// <param name="XMLPath">清单压缩包路径</param>
        /// <returns>校验通过返回true，否则返回false</returns>
        public bool XSDCheckQD(string XMLPath, string areaCode, string qdType)
        {
            string message = "";
            // The GUID makes the folder unique per call, and the trailing backslash meets
            // GetZBQDVersion's precondition. The delete only clears a leftover folder with the
            // same name.
            string tempPath = AppDomain.CurrentDomain.BaseDirectory + "XSDTemp" + Guid.NewGuid().ToString() + "\\";
            if (Directory.Exists(tempPath))
            {
                Directory.Delete(tempPath, true);
            }
            // Unzipping and version reading run outside the try, so an unzip failure reaches the
            // caller instead of returning false.
            ZipFile.UnZipFile(XMLPath, tempPath, "");
            string ZBQDVersion = GetZBQDVersion(tempPath);
            try
            {
                // An unreadable version yields "" here, so the folder is built without a version
                // part.
                string xsdFolder = areaCode + StringResources.QdResourceStrings.ZZjUuhaX4(2548) + ZBQDVersion + StringResources.QdResourceStrings.ZZjUuhaX4(2554);
                // Only the throw matters here, since the returned path is ignored. A folder that
                // escapes the base directory ends in the outer catch and makes the method return
                // false.
                EnsureInFolder(AppDomain.CurrentDomain.BaseDirectory, AppDomain.CurrentDomain.BaseDirectory + xsdFolder);
                // The branch chosen by the version changes the schema files used. In the else
                // branch the second schema also depends on qdType; here only the main schema does.
                if (ZBQDVersion == StringResources.QdResourceStrings.ZZjUuhaX4(2560))
                {
                    // qdType "4" or "5" selects an alternate main schema file name.
                    Stream mainStream = new MemoryStream(File.ReadAllBytes(AppDomain.CurrentDomain.BaseDirectory + xsdFolder + ((qdType == "4" || qdType == "5") ? StringResources.QdResourceStrings.ZZjUuhaX4(2608) : StringResources.QdResourceStrings.ZZjUuhaX4(2582))));
                    List<string> mainErrors = XsdCheck(tempPath + "WDK_205_content.xml", mainStream);
                    foreach (string error in mainErrors)
                    {
                        message = message + error + StringResources.QdResourceStrings.ZZjUuhaX4(2654);
                    }

                    string firstFileName = "";
                    List<string> firstErrors = new List<string>();
                    string firstXsdPath = AppDomain.CurrentDomain.BaseDirectory + xsdFolder + StringResources.QdResourceStrings.ZZjUuhaX4(2660);
                    XmlDocument contentDoc = new XmlDocument();
                    contentDoc.XmlResolver = null;
                    contentDoc.Load(tempPath + StringResources.QdResourceStrings.ZZjUuhaX4(2680));
                    Stream firstStream = null;
                    // Each matching node names one more data file in the package. The two
                    // attributes read are required: a missing one throws a NullReferenceException
                    // outside the inner try and ends in the outer catch.
                    foreach (XmlNode node in contentDoc.SelectNodes(StringResources.QdResourceStrings.ZZjUuhaX4(2700)))
                    {
                        string attributeCheck = node.Attributes[StringResources.QdResourceStrings.ZZjUuhaX4(2738)].Value;
                        firstFileName = node.Attributes[StringResources.QdResourceStrings.ZZjUuhaX4(2746)].Value;
                        try
                        {
                            // The schema bytes are re-read for every node, because XsdCheck's
                            // schema reader consumes the stream and the finally closes it.
                            firstStream = new MemoryStream(File.ReadAllBytes(firstXsdPath));
                            // The referenced file name comes from package data, so its path is
                            // confined to the temp folder before loading. A name such as "..\x"
                            // throws, and the inner catch records the message and moves on to the
                            // next node.
                            firstErrors = XsdCheck(EnsureInFolder(tempPath, tempPath + StringResources.QdResourceStrings.ZZjUuhaX4(2758) + firstFileName), firstStream);
                            foreach (string error in firstErrors)
                            {
                                message = message + error + StringResources.QdResourceStrings.ZZjUuhaX4(2764);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Per-file failures, such as an unreadable file or a rejected path,
                            // become error lines and do not stop the remaining files.
                            message = message + ex.Message + System.Environment.NewLine;
                        }
                        finally
                        {
                            if (firstStream != null)
                            {
                                firstStream.Close();
                            }
                        }
                    }

                    string secondFileName = "";
                    List<string> secondErrors = new List<string>();
                    string secondXsdPath = AppDomain.CurrentDomain.BaseDirectory + xsdFolder + StringResources.QdResourceStrings.ZZjUuhaX4(2770);
                    Stream secondStream = null;
                    // Second pass over the content document with a different node selection and
                    // schema, handled the same way as the first.
                    foreach (XmlNode node in contentDoc.SelectNodes(StringResources.QdResourceStrings.ZZjUuhaX4(2790)))
                    {
                        string attributeCheck = node.Attributes[StringResources.QdResourceStrings.ZZjUuhaX4(2838)].Value;
                        secondFileName = node.Attributes[StringResources.QdResourceStrings.ZZjUuhaX4(2846)].Value;
                        try
                        {
                            secondStream = new MemoryStream(File.ReadAllBytes(secondXsdPath));
                            secondErrors = XsdCheck(EnsureInFolder(tempPath, tempPath + StringResources.QdResourceStrings.ZZjUuhaX4(2858) + secondFileName), secondStream);
                            foreach (string error in secondErrors)
                            {
                                message = message + error + StringResources.QdResourceStrings.ZZjUuhaX4(2864);
                            }
                        }
                        catch (Exception ex)
                        {
                            message = message + ex.Message + System.Environment.NewLine;
                        }
                        finally
                        {
                            if (secondStream != null)
                            {
                                secondStream.Close();
                            }
                        }
                    }
                }
                else
                {
                    Stream mainStream = new MemoryStream(File.ReadAllBytes(AppDomain.CurrentDomain.BaseDirectory + xsdFolder + ((qdType == "4" || qdType == "5") ? StringResources.QdResourceStrings.ZZjUuhaX4(2908) : StringResources.QdResourceStrings.ZZjUuhaX4(2882))));
                    List<string> mainErrors = XsdCheck(tempPath + "WDK_205_content.xml", mainStream);
                    foreach (string error in mainErrors)
                    {
                        message = message + error + StringResources.QdResourceStrings.ZZjUuhaX4(2954);
                    }

                    string firstFileName = "";
                    List<string> firstErrors = new List<string>();
                    string firstXsdPath = AppDomain.CurrentDomain.BaseDirectory + xsdFolder + StringResources.QdResourceStrings.ZZjUuhaX4(2960);
                    XmlDocument contentDoc = new XmlDocument();
                    contentDoc.XmlResolver = null;
                    contentDoc.Load(tempPath + StringResources.QdResourceStrings.ZZjUuhaX4(2980));
                    Stream firstStream = null;
                    foreach (XmlNode node in contentDoc.SelectNodes(StringResources.QdResourceStrings.ZZjUuhaX4(3000)))
                    {
                        string attributeCheck = node.Attributes[StringResources.QdResourceStrings.ZZjUuhaX4(3038)].Value;
                        firstFileName = node.Attributes[StringResources.QdResourceStrings.ZZjUuhaX4(3046)].Value;
                        try
                        {
                            firstStream = new MemoryStream(File.ReadAllBytes(firstXsdPath));
                            firstErrors = XsdCheck(EnsureInFolder(tempPath, tempPath + StringResources.QdResourceStrings.ZZjUuhaX4(3058) + firstFileName), firstStream);
                            foreach (string error in firstErrors)
                            {
                                message = message + error + StringResources.QdResourceStrings.ZZjUuhaX4(3064);
                            }
                        }
                        catch (Exception ex)
                        {
                            message = message + ex.Message + System.Environment.NewLine;
                        }
                        finally
                        {
                            if (firstStream != null)
                            {
                                firstStream.Close();
                            }
                        }
                    }

                    string secondFileName = "";
                    List<string> secondErrors = new List<string>();
                    // In this branch qdType "4" or "5" also switches the second schema file.
                    string secondXsdPath = AppDomain.CurrentDomain.BaseDirectory + xsdFolder + ((qdType == "4" || qdType == "5") ? StringResources.QdResourceStrings.ZZjUuhaX4(3108) : StringResources.QdResourceStrings.ZZjUuhaX4(3082));
                    Stream secondStream = null;
                    foreach (XmlNode node in contentDoc.SelectNodes(StringResources.QdResourceStrings.ZZjUuhaX4(3134)))
                    {
                        string attributeCheck = node.Attributes[StringResources.QdResourceStrings.ZZjUuhaX4(3182)].Value;
                        secondFileName = node.Attributes[StringResources.QdResourceStrings.ZZjUuhaX4(3190)].Value;
                        try
                        {
                            secondStream = new MemoryStream(File.ReadAllBytes(secondXsdPath));
                            secondErrors = XsdCheck(EnsureInFolder(tempPath, tempPath + StringResources.QdResourceStrings.ZZjUuhaX4(3202) + secondFileName), secondStream);
                            foreach (string error in secondErrors)
                            {
                                message = message + error + StringResources.QdResourceStrings.ZZjUuhaX4(3208);
                            }
                        }
                        catch (Exception ex)
                        {
                            message = message + ex.Message + System.Environment.NewLine;
                        }
                        finally
                        {
                            if (secondStream != null)
                            {
                                secondStream.Close();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Replaces all errors collected so far with one generic text. The result is still
                // non-empty, so the method returns false.
                message = "未知错误！";
            }
            // Success means that no schema error and no caught exception produced any text.
            if (string.IsNullOrEmpty(message))
                return true;
            return false;
        }
        /// <summary>
        /// 检查xml文件是否合法
        /// </summary>
        /// <param name="XmlFilePath">xml文件路径</param>
        /// <param name="ss">xml schema的数据流</param>
        /// <returns>校验错误信息列表</returns>
        public List<string> XsdCheck(string XmlFilePath, System.IO.Stream ss)
        {
            // Loading happens before validation, so malformed XML throws to the caller instead of
            // appearing as a validation error.
            this.ValidateInfos.Clear();

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(XmlFilePath);
            // DTD processing is allowed in the schema stream, but a null resolver keeps external
            // entities and includes from being fetched.
            XmlReaderSettings settings = new XmlReaderSettings { ProhibitDtd = false, XmlResolver = null };
            //下面是为了获取xmlnamespace避免xmlschemaset.add时由自己指定namespace为空而不进行验证
            using (XmlReader reader = XmlReader.Create(ss, settings))
            {
                XmlSchemaSet schemaSet = new XmlSchemaSet();
                schemaSet.Add(null, reader);
                xmlDoc.Schemas = schemaSet;
                this.ValidateInfos.Clear();
                // Validate reports every issue through Doc_Validate rather than throwing, so all
                // problems in the document are collected in one pass.
                xmlDoc.Validate(Doc_Validate);
            }
            // A second plain read pass over the file; any read exception here goes to the caller.
            using (XmlReader reader = XmlReader.Create(XmlFilePath))
            {
                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        reader.Read();
                    }
                }
                reader.Close();
            }

            // The caller gets the live shared list, not a copy.
            return this.ValidateInfos;
        }

        /// <summary>
        /// Turns one validation event into a message, prefixed with the backslash-joined path of
        /// the offending node when that node can be found.
        /// </summary>
        void Doc_Validate(object sender, System.Xml.Schema.ValidationEventArgs e)
        {
            string elementName = "";
            if (e.Exception is System.Xml.Schema.XmlSchemaValidationException)
            {
                object ss = ((XmlSchemaValidationException)e.Exception).SourceObject;
                XmlNode thisNode = null;
                // For an attribute the path starts at its owning element, so the message names the
                // element and not the attribute.
                if (ss is XmlAttribute)
                {
                    thisNode = (XmlNode)(ss as XmlAttribute).OwnerElement;
                }
                else if (ss is XmlNode)
                {
                    thisNode = ss as XmlNode;
                }
                // Builds the path leaf-first by walking up through the parents. For element c
                // inside b inside a, the text grows from "c\" to "b\c\", then "a\b\c\", then
                // "#document\a\b\c\", since the document node comes last.
                while (thisNode != null)
                {
                    elementName = thisNode.Name + "\\" + elementName;
                    thisNode = thisNode.ParentNode;
                }
                // Strips a fixed leading part when present. The length removed is taken from the
                // ZZjUuhaX4(3294) value, not from the one tested.
                if (elementName.StartsWith(StringResources.QdResourceStrings.ZZjUuhaX4(3272)))
                {
                    elementName = elementName.Substring(StringResources.QdResourceStrings.ZZjUuhaX4(3294).Length);
                }
                // Removes the trailing backslash left by the first loop step.
                elementName = elementName.TrimEnd('\\');
            }

            string message = "";
            // When the source is not a node, for example a schema-level event, only the parser's
            // message is kept.
            if (string.IsNullOrEmpty(elementName))
            {
                message = e.Message;
            }
            else
            {
                message = elementName + StringResources.QdResourceStrings.ZZjUuhaX4(3316) + e.Message;
            }
            ValidateInfos.Add(message);
        }
    }
}
