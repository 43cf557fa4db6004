using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SQLite;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using Alvorio.ZTBIntelligentEvaluation.Entity;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase
{
    /// <summary>
    /// 数据库连接：按数据库类型建立连接，由调用方打开、关闭
    /// </summary>
    public class DBOperateBase
    {
        protected readonly string m_sConnString;
        protected readonly ProviderType m_providerType;
        protected DbConnection m_conn;

        public DBOperateBase(string connString, ProviderType providerType)
        {
            m_sConnString = connString;
            m_providerType = providerType;
        }

        public DbConnection Connection
        {
            get
            {
                if (m_conn == null)
                {
                    if (m_providerType == ProviderType.MsSql)
                        m_conn = new SqlConnection(m_sConnString);
                    else
                        m_conn = new SQLiteConnection(m_sConnString);
                }
                return m_conn;
            }
        }

        public void OpenConn()
        {
            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();
            }
        }

        /// <summary>
        /// 执行 SQL（无返回结果集），返回影响的行数
        /// </summary>
        public int ExecuteNonQuery(string sql)
        {
            try
            {
                OpenConn();
                using (DbCommand cmd = Connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    return cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                CloseConn();
            }
        }

        /// <summary>
        /// 查询，结果放入 DataSet
        /// </summary>
        public DataSet ExecuteDataset(string sql, params DBCmdParameter[] parameters)
        {
            DataSet ds = new DataSet();
            try
            {
                OpenConn();
                using (DbCommand cmd = Connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    foreach (DBCmdParameter parameter in parameters)
                    {
                        DbParameter p = cmd.CreateParameter();
                        p.ParameterName = "@" + parameter.FieldName;
                        p.DbType = parameter.DbType;
                        p.Value = parameter.Value;
                        cmd.Parameters.Add(p);
                    }
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        DataTable table = new DataTable();
                        table.Load(reader);
                        ds.Tables.Add(table);
                    }
                }
            }
            finally
            {
                CloseConn();
            }
            return ds;
        }

        /// <summary>
        /// 查询，返回第一个结果表的默认视图
        /// </summary>
        public DataView ExecuteDataView(string sql, params DBCmdParameter[] parameters)
        {
            return ExecuteDataset(sql, parameters).Tables[0].DefaultView;
        }

        public void CloseConn()
        {
            if (m_conn != null && m_conn.State != ConnectionState.Closed)
            {
                m_conn.Close();
            }
        }
    }
}
