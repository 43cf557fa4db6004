using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace AlvorioFrameDotNet
{
    /// <summary>
    /// 程序配置（appSettings）的读取
    /// </summary>
    public static class ConfigurationUtil
    {
        public static string GetString(string key, string defaultValue)
        {
            return ConfigurationManager.AppSettings[key] ?? defaultValue;
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }
    }

    /// <summary>
    /// 按连接串配置名（connectionStrings）建立数据库对象
    /// </summary>
    public static class DatabaseFactory
    {
        public static Database Create(string name)
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings[name];
            if (setting == null)
            {
                throw new ConfigurationErrorsException("未配置数据库连接：" + name);
            }
            return Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase(setting.ConnectionString, setting.ProviderName);
        }
    }
}
