using System.Data.SQLite;
using System.Data;
using Dapper;
using Dapper.Contrib.Extensions;
using System.Windows.Forms;
using System.IO;

namespace TalmeLia.Bizlogic.DB
{
    /// <summary>
    /// 数据库访问基类
    /// </summary>
    public class DB_Base
    {
        /// <summary>
        /// Every method of the instance shares this connection; Dapper opens a closed connection
        /// for each call and closes it again afterwards.
        /// </summary>
        public IDbConnection connection;
        /// <summary>
        /// 初始化数据库连接
        /// </summary>
        public DB_Base()
        {
            // 所用 SQLite 包不支持加密：库不加密，不带 password=YOUR_DB_PASSWORD 打开
            connection = new SQLiteConnection("Data Source=" + Path.Combine(Application.StartupPath, "..", "Data", "TalmeLia.db"));
        }
        /// <summary>
        /// 根据数据库文件的路径初始化数据库连接
        /// </summary>
        /// <param name="dbPath"></param>
        public DB_Base(string dbPath)
        {
            // dbPath is placed into the connection string unchanged, so it must be a value SQLite
            // accepts as Data Source.
            connection = new SQLiteConnection("Data Source=" + dbPath);
        }


        /// <summary>
        /// 执行一个Execute的SQL语句
        /// </summary>
        /// <param name="sql">SQL语句</param>
        public void Execute(string sql)
        {
            // Runs the statement with no parameters and discards the count of affected rows.
            connection.Execute(sql);
        }
    }
}
