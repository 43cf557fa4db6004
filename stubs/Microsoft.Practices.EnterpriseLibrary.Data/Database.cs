// Stand-in for Microsoft.Practices.EnterpriseLibrary.Data (not on NuGet): DatabaseFactory.CreateDatabase
// (connection string, provider name) and the Database members the code calls. It hands every call on
// to the ADO.NET provider factory (System.Data.SQLite's SQLiteFactory for "System.Data.SQLite").
using System;
using System.Data;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public class Database
    {
        private readonly string connectionString;
        private readonly DbProviderFactory dbProviderFactory;

        public Database(string connectionString, DbProviderFactory dbProviderFactory)
        {
            this.connectionString = connectionString;
            this.dbProviderFactory = dbProviderFactory;
        }

        public string ConnectionString
        {
            get { return connectionString; }
        }

        public DbProviderFactory DbProviderFactory
        {
            get { return dbProviderFactory; }
        }

        public virtual DbConnection CreateConnection()
        {
            DbConnection connection = dbProviderFactory.CreateConnection();
            connection.ConnectionString = connectionString;
            return connection;
        }

        public DbCommand GetSqlStringCommand(string query)
        {
            DbCommand command = dbProviderFactory.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = query;
            return command;
        }

        public DataSet ExecuteDataSet(CommandType commandType, string commandText)
        {
            using (DbConnection connection = CreateConnection())
            {
                DbCommand command = GetSqlStringCommand(commandText);
                command.CommandType = commandType;
                command.Connection = connection;
                DbDataAdapter adapter = dbProviderFactory.CreateDataAdapter();
                adapter.SelectCommand = command;
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                return ds;
            }
        }

        public int ExecuteNonQuery(CommandType commandType, string commandText)
        {
            using (DbConnection connection = CreateConnection())
            {
                connection.Open();
                DbCommand command = GetSqlStringCommand(commandText);
                command.CommandType = commandType;
                command.Connection = connection;
                return command.ExecuteNonQuery();
            }
        }
    }

    public static class DatabaseFactory
    {
        /// <summary>
        /// 按连接串与提供程序名创建数据库对象
        /// </summary>
        public static Database CreateDatabase(string connectionString, string providerName)
        {
            return new Database(connectionString, GetFactory(providerName));
        }

        private static DbProviderFactory GetFactory(string providerName)
        {
            try
            {
                return DbProviderFactories.GetFactory(providerName);
            }
            catch (ArgumentException)
            {
                // 未在配置中登记时，按提供程序名找到其程序集中的工厂（System.Data.SQLite.SQLiteFactory）
                Type type = Type.GetType(providerName + "." + providerName.Substring(providerName.LastIndexOf('.') + 1) + "Factory, " + providerName);
                if (type == null)
                {
                    throw;
                }
                return (DbProviderFactory)type.GetField("Instance").GetValue(null);
            }
        }
    }
}
