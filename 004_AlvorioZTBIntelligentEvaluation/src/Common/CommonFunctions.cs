/*
 * Converts XML attributes, data reader fields and any object to strings with fallbacks, and strips
 * XML declaration prefixes from text. Each method is static and independent, and none keeps state.
 */
namespace Alvorio.ZTBIntelligentEvaluation.Common
{
    using Alvorio.ZTBIntelligentEvaluation;
    using System;
    using System.Data;
    using System.Xml;

    public class CommonFunctions
    {
        /// <summary>
        /// Returns DefaultValue when the attribute is absent or empty; otherwise every backslash is
        /// doubled, so a\b comes back as a\\b.
        /// </summary>
        public static string GetAttributeName(XmlNode node, string AttribName, string DefaultValue = "")
        {
            if (node.Attributes[AttribName] == null)
            {
                return DefaultValue;
            }
            if (string.IsNullOrEmpty(node.Attributes[AttribName].Value))
            {
                return DefaultValue;
            }
            return node.Attributes[AttribName].Value.Replace("\\", "\\\\");
        }

        public static string ObjectToString(object obj)
        {
            return obj == null || obj == DBNull.Value ? "" : obj.ToString();
        }

        /// <summary>
        /// A database NULL arrives as DBNull, whose ToString is empty, so it takes the DefaultValue
        /// branch just like an empty string.
        /// </summary>
        public static string GetDataReaderValue(IDataReader dataReader, string sFieldName, string DefaultValue = "")
        {
            if (dataReader[sFieldName] == null)
            {
                return DefaultValue;
            }
            if (string.IsNullOrEmpty(dataReader[sFieldName].ToString()))
            {
                return DefaultValue;
            }
            return dataReader[sFieldName].ToString();
        }

        /// <summary>
        /// Replace is ordinal and case-sensitive, so each casing and each full-width or percent
        /// variant is listed on its own; a lowercase &lt;?xml version is left as it is.
        /// </summary>
        public static string FormatString(string strRealName)
        {
            strRealName = strRealName.Replace("<?XML version=\"1.0\"?>", "");
            strRealName = strRealName.Replace("<?XML Version=\"1.0\"?>", "");
            strRealName = strRealName.Replace("<?XML versIon=\"1.0\"?>", "");
            strRealName = strRealName.Replace("<？XML version=\"1.0\"？>", "");
            strRealName = strRealName.Replace("<？XML Version=\"1.0\"？>", "");
            strRealName = strRealName.Replace("<？XML versIon=\"1.0\"？>", "");
            strRealName = strRealName.Replace("<％XML versIon=\"1.0\"％>", "");
            // Forms with a closing mark come first so a whole declaration goes in one piece; run
            // earlier, this open prefix would turn <?XML Version="1.0"?>a into ?>a.
            strRealName = strRealName.Replace("<?XML Version=\"1.0\"", "");
            strRealName = strRealName.Replace("<？XML Version=\"1.0\"", "");
            strRealName = strRealName.Replace("<％XML Version=\"1.0\"", "");
            strRealName = strRealName.Replace("<%XML Version=\"1.0\"", "");
            strRealName = strRealName.Replace("<?XML versIon=\"1.0\"?>", "");
            strRealName = strRealName.Replace("<?XML Version=\"1.0\"", "");
            return strRealName;
        }
    }
}
