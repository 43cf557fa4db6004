using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SQLite;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;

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

        public void CloseConn()
        {
            if (m_conn != null && m_conn.State != ConnectionState.Closed)
            {
                m_conn.Close();
            }
        }
    }
}
