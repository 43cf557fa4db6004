/*
 * String-based serialization helpers. The XML methods run XmlSerializer over a MemoryStream and
 * use the two UTF-8 helpers to convert between strings and bytes. The JSON methods use
 * JavaScriptSerializer.
 */
namespace TalmeLia.Bizlogic.Common
{
    using System;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Web.Script.Serialization;
    /// <summary>
    /// 序列化帮助类
    /// </summary>
    public class Serialize
    {
        /// <summary>
        /// 序列化XML为字符串
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ToSerialize"></param>
        /// <returns></returns>
        public string SerializeToXmlString<T>(T ToSerialize)
        {
            string resultString = string.Empty;
            using (MemoryStream memStm = new MemoryStream())
            {
                XmlSerializer xs = new XmlSerializer(typeof(T));
                // The writer emits UTF-8, including its byte-order mark, and the bytes are decoded
                // back with UTF-8. The returned string therefore begins with a U+FEFF character
                // before the XML declaration.
                XmlTextWriter xtw = new XmlTextWriter(memStm, Encoding.UTF8);
                xs.Serialize(xtw, ToSerialize);
                resultString = UTF8ByteArrayToString(((MemoryStream)(xtw.BaseStream)).ToArray());
            }
            return resultString;
        }

        /// <summary>
        /// 反序列化 XML
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="XmlString"></param>
        /// <returns></returns>
        public T DeserializeXmlString<T>(string XmlString)
        {
            T xmlret = default(T);

            // The string is re-encoded as UTF-8 and read from the stream. Malformed XML, or a root
            // element that does not match T, makes Deserialize throw InvalidOperationException.
            using (MemoryStream Stream = new MemoryStream(StringToUTF8ByteArray(XmlString)))
            {
                XmlSerializer xs = new XmlSerializer(typeof(T));
                XmlTextWriter xtw = new XmlTextWriter(Stream, Encoding.UTF8);
                xmlret = (T)xs.Deserialize(Stream);
            }
            return xmlret;
        }

        public string UTF8ByteArrayToString(Byte[] ArrBytes)
        {
            // A UTF8Encoding created without arguments replaces invalid bytes with replacement
            // characters instead of throwing.
            return new UTF8Encoding().GetString(ArrBytes);
        }

        public Byte[] StringToUTF8ByteArray(string XmlString)
        {
            return new UTF8Encoding().GetBytes(XmlString);
        }

        /// <summary>
        /// 把传入的对象转化为json字符串
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string Obj2Json(object obj)
        {
            var serializer = new JavaScriptSerializer();
            // Raises the output limit above the default so large objects can be serialized. Output
            // longer than 100,000,000 characters still throws.
            serializer.MaxJsonLength = 100000000;
            return serializer.Serialize(obj);
        }

        /// <summary>
        /// 返回反序列化JSON后的对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public T Json2Obj<T>(string obj)
        {
            var serializer = new JavaScriptSerializer();
            // This instance keeps the default MaxJsonLength, unlike Obj2Json, so input longer than
            // that default throws.
            return serializer.Deserialize<T>(obj);
        }
    }
}
