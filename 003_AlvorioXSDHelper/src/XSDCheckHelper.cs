using Alvorio.KF11b.Bizlogic.Util;
using Alvorio.XSDHelper.Bizlogic;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Alvorio.XSDHelper
{
    /// <summary>
    /// 清单XSD校验入口（XSDCommonHelper 与 002 清标调用）
    /// </summary>
    public static class XSDCheckHelper
    {
        /// <summary>
        /// 校验清单文件：xml清单按XSD代码取校验目录下的“代码.xsd”；压缩包清单按其版本的XSD校验
        /// </summary>
        /// <returns>校验通过返回true</returns>
        public static bool ChecXSD(string areaCode, string qdFilePath, string qdType, string xsdCode, string cityCode, string xsdCheckPath, string projectType)
        {
            if (!JudgeQD(qdFilePath))
            {
                return new CheckCJZXsd().XSDCheckQD(qdFilePath, areaCode, qdType);
            }
            try
            {
                List<string> errors;
                using (Stream ss = new MemoryStream(File.ReadAllBytes(Path.Combine(xsdCheckPath, xsdCode + ".xsd"))))
                {
                    errors = new CheckCJZXsd().XsdCheck(qdFilePath, ss);
                }
                foreach (string error in errors)
                {
                    Log.Write2LogFiles("XSD校验:" + error);
                }
                return errors.Count == 0;
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("XSD校验异常:" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// 判断清单是否为xml清单（压缩包清单返回false）
        /// </summary>
        public static bool JudgeQD(string qdFilePath)
        {
            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.Load(qdFilePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 压缩包清单：质疑文件与清标文件一并按XSD校验
        /// </summary>
        /// <returns>校验通过返回空串，否则返回错误信息</returns>
        public static string XsdCheck(string zbQDFile, string tbQDFile, string areaCode)
        {
            string message = "";
            CheckCJZXsd check = new CheckCJZXsd();
            if (!check.XSDCheckQD(zbQDFile, areaCode, "1"))
            {
                message += "质疑文件XSD校验未通过；";
            }
            if (!check.XSDCheckQD(tbQDFile, areaCode, "1"))
            {
                message += "清标文件XSD校验未通过；";
            }
            return message;
        }
    }
}
