using System;
using System.Data.SQLite;
using System.Linq;
using Dapper;

namespace TalmeLia.Bizlogic.Project
{
    /// <summary>
    /// 读投标工具自带的 BasicDB\ZJOpenGC.db3：表 AreaConfig(AreaCode, ConfigName, ConfigValue)
    /// 存各地区的服务地址，表 SysConfig(ConfigName, ConfigValue) 存 CAType 等全局配置
    /// </summary>
    public class ConnectTB
    {
        /// <summary>
        /// 取地区的服务地址，如 TBFileUploadIP（上传地址）、WebServiceIP（下载地址），没有返回空串
        /// </summary>
        public string GetWebServiceIP(string dbPath, string areaCode, string configName)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + dbPath))
            {
                string value = conn.Query<string>("select ConfigValue from AreaConfig where AreaCode=@AreaCode and ConfigName=@ConfigName",
                    new { AreaCode = areaCode, ConfigName = configName }).FirstOrDefault();
                return value ?? "";
            }
        }

        /// <summary>
        /// 取 CA 类型，没有配置时为 0
        /// </summary>
        public int GetCAType(string dbPath)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + dbPath))
            {
                string value = conn.Query<string>("select ConfigValue from SysConfig where ConfigName='CAType'").FirstOrDefault();
                return string.IsNullOrEmpty(value) ? 0 : Convert.ToInt32(value);
            }
        }
    }
}
