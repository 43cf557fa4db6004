using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using Alvorio.ZTBIntelligentEvaluation.DataBase;

namespace Alvorio.ZTBIntelligentEvaluation.Common
{
    /// <summary>
    /// 招标文件导入用的转换函数
    /// </summary>
    internal static class CommonFuncs
    {
        public static string ConvertObjToStr(object obj)
        {
            return obj == null || obj == DBNull.Value ? "" : obj.ToString();
        }

        public static int ConvertObjToInt(object obj)
        {
            int value;
            return int.TryParse(ConvertObjToStr(obj).Trim(), out value) ? value : 0;
        }

        /// <summary>
        /// 文本内容转为字节（UTF-8）；本身是字节数组的原样返回
        /// </summary>
        public static object ConvertObjToByte(object obj)
        {
            if (obj is byte[])
                return obj;
            return Encoding.UTF8.GetBytes(ConvertObjToStr(obj));
        }

        public static long GetFileSize(string filePath)
        {
            return File.Exists(filePath) ? new FileInfo(filePath).Length : 0;
        }

        /// <summary>
        /// 按关键字取录入值：程序配置 appSettings 中同名的项，没有则为空
        /// </summary>
        public static string GetExcelInputValueByKeyword(string keyword)
        {
            return ConfigurationManager.AppSettings[keyword] ?? "";
        }
    }

    /// <summary>
    /// 录入值的关键字
    /// </summary>
    internal static class CommonFileNames
    {
        public enum CommonContentName
        {
            pingbiao_ecofile_diyigedaima,
            pingbiao_ecofile_diyigefenlei,
            pingbiao_ecofile_zuihougedaima,
            pingbiao_ecofile_zuihougefenlei,
            pingbiao_techfile_leaf
        }
    }

    internal static class StringHelper
    {
        public static bool EmptyOrNull(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static string Get(string value)
        {
            return value ?? "";
        }
    }

    internal static class FunctionsAboutFileSystem
    {
        public static bool IsFileExist(string path)
        {
            return File.Exists(path);
        }

        public static bool IsDirExist(string path)
        {
            return Directory.Exists(path);
        }

        public static void DeleteFile(string path)
        {
            File.Delete(path);
        }
    }

    internal static class FunctionsAboutXML
    {
        public static string ReadXMLNodeContentString(XmlNode node)
        {
            return node == null ? "" : node.InnerText;
        }
    }

    /// <summary>
    /// 评标配置：DESKey 取程序配置 appSettings 的 DESKey
    /// </summary>
    internal static class Config
    {
        public static string DESKey
        {
            get { return ConfigurationManager.AppSettings["DESKey"] ?? ""; }
        }
    }

    /// <summary>
    /// DES 解密（密钥、向量均取密钥的前 8 个字节，密文为 Base64）
    /// </summary>
    internal static class DESHelper
    {
        public static string Decrypt(string key, string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText))
                return "";
            byte[] keyBytes = new byte[8];
            Array.Copy(Encoding.UTF8.GetBytes(key ?? ""), keyBytes, Math.Min(8, Encoding.UTF8.GetByteCount(key ?? "")));
            byte[] input = Convert.FromBase64String(cipherText);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (ICryptoTransform decryptor = des.CreateDecryptor(keyBytes, keyBytes))
            {
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(input, 0, input.Length));
            }
        }
    }

    /// <summary>
    /// 评标数据库的当前时间
    /// </summary>
    internal class PingBiaoDateTimeManager
    {
        private static readonly PingBiaoDateTimeManager _instance = new PingBiaoDateTimeManager();

        public static PingBiaoDateTimeManager Instance()
        {
            return _instance;
        }

        public DateTime GetDBCurrentDateTime()
        {
            DBOperateBase db = new DBOperateBase(ZTBIntelligentEvaluationGlobalCache.Instance.GetConnectionString(), ProviderType.Sqlite);
            object value = db.ExecuteDataset("SELECT datetime('now','localtime')").Tables[0].Rows[0][0];
            return Convert.ToDateTime(value);
        }
    }
}
