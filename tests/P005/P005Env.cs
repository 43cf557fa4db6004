using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using TalmeLia.Bizlogic.DB;

namespace Tests.P005
{
    /// <summary>005 测试用：设置 appSettings、复制一份空库、临时目录</summary>
    internal static class P005Env
    {
        /// <summary>改运行中的 appSettings（Mono 每次读都从缓存的配置新建集合，改其配置；.NET 改缓存的集合）</summary>
        public static void SetAppSetting(string key, string value)
        {
            NameValueCollection settings = ConfigurationManager.AppSettings;
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            PropertyInfo cfg = system.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if (cfg != null)
            {
                KeyValueConfigurationCollection monoSettings = ((Configuration)cfg.GetValue(system)).AppSettings.Settings;
                monoSettings.Remove(key);
                monoSettings.Add(key, value);
                return;
            }
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(settings, false);
            settings[key] = value;
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "P005_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>复制随程序发布的空库 Data/TalmeLia.db，让 db 连到这份副本</summary>
        public static T OnFreshDb<T>(T db, string dbFile = null) where T : DB_Base
        {
            if (dbFile == null)
            {
                dbFile = Path.Combine(TempDir(), "TalmeLia.db");
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "TalmeLia.db"), dbFile);
            }
            db.connection = new SQLiteConnection("Data Source=" + dbFile);
            return db;
        }

        /// <summary>写一份软件列表 JSON，并让 SoftWareBiz 从它读取</summary>
        public static void UseSoftWareList(string json)
        {
            string file = Path.Combine(TempDir(), "softwares.json");
            File.WriteAllText(file, json);
            SetAppSetting("SoftWareListUrl", new Uri(file).AbsoluteUri);
            typeof(TalmeLia.Bizlogic.Common.SoftWareBiz).GetField("_softWares", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        public const string SoftWares = "[{\"ConfigName\":\"投标工具\",\"CofigType\":\"TB\",\"RegistryLoc\":\"TBTool\\\\Config\",\"CurVersion\":\"2.0.0.0\",\"DQInfoList\":[{\"AreaCode\":\"3201\",\"AreaName\":\"南京\"},{\"AreaCode\":\"3202\",\"AreaName\":\"无锡\"}]},"
            + "{\"ConfigName\":\"驱动\",\"CofigType\":\"DR\",\"RegistryLoc\":\"Alvorio driver For XY\\\\Config\",\"CurVersion\":\"0.0.1.02\",\"DownloadUrl\":\"http://127.0.0.1:1/dr.exe\",\"DQInfoList\":[{\"AreaCode\":\"3201\",\"AreaName\":\"南京\"}]}]";
    }
}
