using System;
using System.Data.SQLite;
using System.IO;
using System.Reflection;

namespace Alvorio.ZTBIntelligentEvaluation.Properties
{
    /// <summary>
    /// 资源：空白评标数据库 db2 以表结构（嵌入的 db2.sql）随程序发布，取用时建成 SQLite 数据库文件的字节
    /// </summary>
    internal class Resources
    {
        internal static byte[] db2
        {
            get
            {
                string sql;
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Alvorio.ZTBIntelligentEvaluation.Properties.db2.sql"))
                using (StreamReader reader = new StreamReader(stream))
                {
                    sql = reader.ReadToEnd();
                }
                string tempFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + tempFile + ";Version=3;"))
                    {
                        conn.Open();
                        using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }
                    SQLiteConnection.ClearAllPools();
                    return File.ReadAllBytes(tempFile);
                }
                finally
                {
                    File.Delete(tempFile);
                }
            }
        }
    }
}
