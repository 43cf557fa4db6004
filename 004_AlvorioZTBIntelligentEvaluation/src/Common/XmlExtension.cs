using System.Xml;
using Newtonsoft.Json;

namespace Alvorio.ZTBIntelligentEvaluation
{
    /// <summary>
    /// Xml 扩展
    /// </summary>
    public static class XmlExtension
    {
        /// <summary>
        /// Xml 文档转为 Json 文本（属性名前加 @）
        /// </summary>
        public static string XmlToJson(this XmlDocument xdoc)
        {
            return JsonConvert.SerializeXmlNode(xdoc);
        }
    }
}
