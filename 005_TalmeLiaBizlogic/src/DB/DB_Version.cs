using System;
using System.Data.SQLite;
using Dapper;
using System.Xml;
using Alvorio.KF11b.Bizlogic.Util;
using System.Linq;
using System.Linq.Expressions;
using TalmeLia.Bizlogic.Model;
using System.Configuration;

namespace TalmeLia.Bizlogic.DB
{
    public class DB_Version:DB_Base
    {
        /// <summary>
        /// 升级数据库
        /// </summary>
        public void UpdateDB()
        {
            string version = GetDBVersion();
            if (string.IsNullOrEmpty(version))
            {
                version = "9.0.0.0";
                connection.Execute("INSERT INTO  SqlVersion VALUES(@version)", new { version = version });
            }
            // The "version" app setting must exist and parse as a System.Version. If the key is
            // missing, ToString on null throws NullReferenceException.
            string currentVersion = System.Configuration.ConfigurationManager.AppSettings["version"].ToString();
            // System.Version compares each component numerically, not as text.
            if (new Version(version) < new Version(currentVersion))
            {
                System.Xml.XmlDocument doc = new XmlDocument();
                doc.LoadXml(global::TalmeLia.Bizlogic.Properties.Resources.SqlUpdate);
                bool failed = false;
                foreach (XmlNode node in doc.SelectNodes("/sqls/item"))
                {
                    string itemVersion = node.Attributes["version"].InnerText;
                    // Items run in document order. Each is compared with the stored version, not
                    // with currentVersion, so an item newer than the configured version also runs.
                    if (new Version(itemVersion) > new Version(version))
                    {
                        foreach (XmlNode child in node.ChildNodes)
                        {
                            if (string.IsNullOrEmpty(child.InnerText))
                            {
                                continue;
                            }
                            try
                            {
                                // Each child's text runs as a separate statement through Dapper,
                                // which opens and closes the connection itself when it is closed.
                                connection.Execute(child.InnerText);
                            }
                            catch (Exception ex)
                            {
                                // Errors whose message says an object already exists, in Chinese
                                // or English, are ignored, so re-running scripts after a partial
                                // upgrade is not counted as a failure. Any other error is logged
                                // and marks the run as failed.
                                if (!ex.Message.Contains("已经存在") && !ex.Message.Contains("already exists") && !ex.Message.Contains("已存在"))
                                {
                                    failed = true;
                                    Log.Write2LogFiles("升级脚本执行出错:" + ex.Message + Environment.NewLine + ex.StackTrace);
                                }
                            }
                        }
                    }
                }
                // The stored version moves to currentVersion only when no statement failed.
                if (!failed)
                    connection.Execute("update SqlVersion set version = @version", new { version = currentVersion });
            }
        }

        /// <summary>
        /// 获取数据库中的版本号
        /// </summary>
        /// <returns></returns>
        public string GetDBVersion()
        {
            string sql = "select version from SqlVersion";
            return ExecuteToString((SQLiteConnection)connection, sql);
        }


        public string ExecuteToString(SQLiteConnection connection, string sql)
        {
            // The connection is opened here and closed in finally, so it must be closed on entry.
            // If the SqlVersion table is missing, the query throws and the exception reaches the
            // caller.
            connection.Open();
            try
            {
                SQLiteCommand comand = new SQLiteCommand(sql, connection);
                SQLiteDataReader reader = comand.ExecuteReader();
                string version = "";
                // Every row is read and the last row's version is kept. No rows gives an empty
                // string, which UpdateDB treats as having no stored version.
                while (reader.Read())
                    version = reader["version"].ToString();
                return version;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                connection.Close();
            }
        }
    }
}
