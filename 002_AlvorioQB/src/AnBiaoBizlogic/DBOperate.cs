/*
 * Reads check-point failure records from a SQLite file through Dapper and maps rows of
 * js_checkpoint_error into CheckPointError objects. The constructor only builds the connection,
 * and both query methods share it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using Alvorio.QB.ZLGLEntity;
using Dapper;

using System.Security.Cryptography;
namespace Alvorio.QB.AnBiaoBizlogic
{
    public class DBOperate
    {
        private IDbConnection connection;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbPath"></param>
        public DBOperate(string dbPath)
        {
            // The connection is created here but not opened; Dapper opens a closed connection for
            // each query.
            connection = new SQLiteConnection("data source=" + dbPath);
        }

        /// <summary>
        /// 获取类型指定的检查未通过清单
        /// </summary>
        /// <param name="cpType"></param>
        /// <returns></returns>
        public List<CheckPointError> GetErrorInfo(string cpType)
        {
            // Rows come back with the highest cplevel first.
            string sql = "select cpCode, erroInfo, cptarget from js_checkpoint_error where cptype = @cpType order by  cplevel desc";
            return connection.Query<CheckPointError>(sql, new { cpType = cpType }).ToList();
        }

        /// <summary>
        /// 获取需要显示的检查未通过清单
        /// </summary>
        /// <returns></returns>
        public List<CheckPointError> GetShowErrorInfo()
        {
            // The alias maps cptype onto CheckPointType; null or empty cpShowCode rows are
            // excluded because length() then isn't above zero.
            string sql = "select cpCode, erroInfo, cpshowcode, cptype as CheckPointType from js_checkpoint_error where length(cpShowCode)>0";
            return connection.Query<CheckPointError>(sql).ToList();
        }
    }
}
