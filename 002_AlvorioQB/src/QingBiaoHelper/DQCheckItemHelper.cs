using System;
using System.Collections.Generic;
using System.IO;
using Alvorio.QB.QingBiaoModel;
using Newtonsoft.Json;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// 读取检查项配置（程序目录 QBSet\ 下的json文件）；文件不存在时为空列表
    /// </summary>
    public static class DQCheckItemHelper
    {
        public static List<QingBiao_Set_DQCheckInfo> GetDQCheckInfo()
        {
            return Load<List<QingBiao_Set_DQCheckInfo>>("DQCheckInfo.json") ?? new List<QingBiao_Set_DQCheckInfo>();
        }

        public static List<QingBiao_Set_NewDBCheckInfo> GetNewDBCheckInfo()
        {
            return Load<List<QingBiao_Set_NewDBCheckInfo>>("NewDBCheckInfo.json") ?? new List<QingBiao_Set_NewDBCheckInfo>();
        }

        public static List<QingBiao_Set_DQDecompress> GetDQDecompressInfo()
        {
            return Load<List<QingBiao_Set_DQDecompress>>("DQDecompress.json") ?? new List<QingBiao_Set_DQDecompress>();
        }

        public static List<QingBiao_Set_XsdCheck> GetXsdCode()
        {
            return Load<List<QingBiao_Set_XsdCheck>>("XsdCheck.json") ?? new List<QingBiao_Set_XsdCheck>();
        }

        public static List<ZLGL_Set_LicenseID> GetLicenseID()
        {
            return Load<List<ZLGL_Set_LicenseID>>("LicenseID.json") ?? new List<ZLGL_Set_LicenseID>();
        }

        internal static T Load<T>(string fileName) where T : class
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QBSet", fileName);
            if (!File.Exists(file))
            {
                return null;
            }
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(file));
        }
    }

    /// <summary>
    /// 读取检查Sql配置（QBSet\OldCheckSql.json、QBSet\NewCheckSql.json）
    /// </summary>
    public static class DQCheckSearchItemHelper
    {
        public static QingBiao_CheckSql GetOldDQCheckSql()
        {
            return DQCheckItemHelper.Load<QingBiao_CheckSql>("OldCheckSql.json") ?? new QingBiao_CheckSql();
        }

        public static QingBiao_CheckSql GetNewDQCheckSql()
        {
            return DQCheckItemHelper.Load<QingBiao_CheckSql>("NewCheckSql.json") ?? new QingBiao_CheckSql();
        }
    }

    /// <summary>
    /// 地区编码
    /// </summary>
    public static class AreaCodeHelper
    {
        /// <summary>
        /// 当前地区所属省份编码（6位行政区划码的前两位加"0000"）
        /// </summary>
        public static string GetApplicationAreaProvinceCode()
        {
            string areaCode = GlobalQingBiao.gPro == null ? "" : (GlobalQingBiao.gPro.AreaCode ?? "");
            if (areaCode.Length == 6)
            {
                return areaCode.Substring(0, 2) + "0000";
            }
            return areaCode;
        }
    }

    /// <summary>
    /// 反射调用下载的模块（程序目录下的程序集）
    /// </summary>
    public class ReflectionFunction
    {
        public string GetInvokeMethod(string dllName, string typeName, string jsonObject)
        {
            try
            {
                return (string)Invoke(dllName, typeName, "getDataSet_Json", jsonObject);
            }
            catch
            {
                return null;
            }
        }

        public Dictionary<string, string> GetInvokeMethod_List(string dllName, string typeName, string jsonObject)
        {
            return (Dictionary<string, string>)Invoke(dllName, typeName, "getDataSet_Json_List", jsonObject);
        }

        private static object Invoke(string dllName, string typeName, string methodName, string jsonObject)
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + dllName);
            Type type = assembly.GetType(typeName);
            object obj = Activator.CreateInstance(type);
            return type.GetMethod(methodName, new Type[] { typeof(string) }).Invoke(obj, new object[] { jsonObject });
        }
    }
}
