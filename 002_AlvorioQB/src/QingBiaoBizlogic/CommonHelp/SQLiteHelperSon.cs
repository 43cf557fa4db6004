using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using Alvorio.QB.QingBiaoModel;
using Dapper;

namespace Alvorio.QB.QingBiaoHelper.DBSqliteHelper
{
    /// <summary>
    /// 清标结果库（当前项目的 SQLite 库 gPro.DBPath）
    /// </summary>
    public static class SQLiteHelperSon
    {
        // 写入结果前要清空的本项目结果表
        private static readonly string[] ResultTables =
        {
            "QingBiao_Data_AnBiao", "QD_TB_QingDan", "QingBiao_Date_QingDanItem", "QingBiao_Date_QingDanAccordCheck",
            "QingBiao_Date_MeasureAccordCheck", "QingBiao_Date_MeasuresXMCheck", "QD_CsXm_QingDan", "QingBiao_Date_OtherAccordCheck",
            "QingBiao_Date_QuFeiCheck", "QingBiao_Date_ZlCheck", "QD_Gjz_QingDan", "QD_Qz_QingDan", "QD_Cjlj_QingDan",
            "QD_Cjlj_FileVersion", "QD_Htje_QingDan", "QD_Errors_Finally"
        };

        public static SQLiteConnection GetConnection()
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + GlobalQingBiao.gPro.DBPath + ";FailIfMissing=True");
            conn.Open();
            return conn;
        }

        public static DataSet ExcuteDataSetBySQL(string sql)
        {
            DataSet ds = new DataSet();
            using (SQLiteConnection conn = GetConnection())
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, conn))
            {
                adapter.Fill(ds);
            }
            return ds;
        }

        /// <summary>
        /// 清空本项目原有的结果数据
        /// </summary>
        public static void StartUpdate()
        {
            using (SQLiteConnection conn = GetConnection())
            {
                foreach (string table in ResultTables)
                {
                    bool exists = conn.ExecuteScalar<long>("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = @name", new { name = table }) > 0;
                    if (exists)
                    {
                        conn.Execute("DELETE FROM [" + table + "] WHERE QingBiao_ProID = @id", new { id = GlobalQingBiao.QingBiao_ProID });
                    }
                }
            }
        }

        /// <summary>
        /// 写入结果库
        /// </summary>
        public static SQLiteBulkInsert Db(this DataTable table)
        {
            return new SQLiteBulkInsert();
        }

        public static SQLiteBulkInsert Db<T>(this List<T> list)
        {
            return new SQLiteBulkInsert();
        }
    }

    /// <summary>
    /// 成批写入一张表（一个事务，每 batchSize 行提交一次）
    /// </summary>
    public class SQLiteBulkInsert : IDisposable
    {
        private SQLiteConnection conn = SQLiteHelperSon.GetConnection();

        public SQLiteBulkInsert BulkInsert(string tableName, DataTable dt, int batchSize)
        {
            List<DataColumn> columns = dt.Columns.Cast<DataColumn>().ToList();
            string sql = "INSERT INTO [" + tableName + "] (" + string.Join(",", columns.Select(c => "[" + c.ColumnName + "]"))
                + ") VALUES (" + string.Join(",", columns.Select(c => "@p" + c.Ordinal)) + ")";
            SQLiteTransaction tran = conn.BeginTransaction();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn, tran))
                {
                    foreach (DataColumn c in columns)
                    {
                        cmd.Parameters.AddWithValue("@p" + c.Ordinal, dt.Rows[i][c]);
                    }
                    cmd.ExecuteNonQuery();
                }
                if (batchSize > 0 && (i + 1) % batchSize == 0)
                {
                    tran.Commit();
                    tran = conn.BeginTransaction();
                }
            }
            tran.Commit();
            return this;
        }

        /// <summary>
        /// 对象按属性名对应表的列写入（表中没有的属性不写）
        /// </summary>
        public SQLiteBulkInsert BulkInsert<T>(string tableName, List<T> list, int batchSize)
        {
            DataTable dt = SQLiteHelperSon.ExcuteDataSetBySQL("SELECT * FROM [" + tableName + "] WHERE 1=2").Tables[0];
            foreach (T item in list)
            {
                DataRow dr = dt.NewRow();
                foreach (var p in typeof(T).GetProperties().Where(p => dt.Columns.Contains(p.Name)))
                {
                    dr[p.Name] = p.GetValue(item) ?? DBNull.Value;
                }
                dt.Rows.Add(dr);
            }
            return BulkInsert(tableName, dt, batchSize);
        }

        public void Dispose()
        {
            conn.Dispose();
        }
    }

    /// <summary>
    /// 读取结果库中的一张表；库或表不存在时为空表
    /// </summary>
    public static class DBInfoHepler
    {
        public static DataTable getDBInfo(string tableName)
        {
            try
            {
                DataTable dt = SQLiteHelperSon.ExcuteDataSetBySQL("SELECT * FROM [" + tableName + "]").Tables[0];
                dt.TableName = tableName;
                return dt;
            }
            catch (Exception)
            {
                return new DataTable(tableName);
            }
        }
    }

    /// <summary>
    /// 按项目编号查询结果库
    /// </summary>
    public class QingBiaoQuery
    {
        private List<T> Query<T>(string table, QingBiao_Pro pro)
        {
            using (SQLiteConnection conn = SQLiteHelperSon.GetConnection())
            {
                return conn.Query<T>("SELECT * FROM [" + table + "] WHERE QingBiao_ProID = @QingBiao_ProID", new { pro.QingBiao_ProID }).ToList();
            }
        }

        public List<QD_Data_DanWei> Query_QD_Data_DanWei(QingBiao_Pro pro)
        {
            return Query<QD_Data_DanWei>("QD_Data_DanWei", pro);
        }

        public List<QingBiao_Date_QingDanAccordCheck> Query_QingBiao_Date_QingDanAccordCheck(QingBiao_Pro pro)
        {
            return Query<QingBiao_Date_QingDanAccordCheck>("QingBiao_Date_QingDanAccordCheck", pro);
        }

        public List<QingBiao_Date_OtherAccordCheck> Query_QingBiao_Date_OtherAccordCheck(QingBiao_Pro pro)
        {
            return Query<QingBiao_Date_OtherAccordCheck>("QingBiao_Date_OtherAccordCheck", pro);
        }

        public List<QingBiao_Date_QuFeiCheck> Query_QingBiao_Date_QuFei_Accord(QingBiao_Pro pro)
        {
            return Query<QingBiao_Date_QuFeiCheck>("QingBiao_Date_QuFeiCheck", pro);
        }

        /// <summary>
        /// 本项目的清标次数与暗标检查信息
        /// </summary>
        public QingBiao_Date Query_QingBiao_Data_AnBiao_Info(QingBiao_Pro pro)
        {
            QingBiao_Date date = new QingBiao_Date();
            using (SQLiteConnection conn = SQLiteHelperSon.GetConnection())
            {
                date.QingBiaoTime = conn.ExecuteScalar<int>("SELECT COUNT(*) FROM QingBiao_Date WHERE QingBiao_ProID = @QingBiao_ProID", new { pro.QingBiao_ProID });
                date.AnBiaoInfo = conn.Query<QingBiao_Data_AnBiao>("SELECT * FROM QingBiao_Data_AnBiao WHERE QingBiao_ProID = @QingBiao_ProID", new { pro.QingBiao_ProID }).FirstOrDefault() ?? new QingBiao_Data_AnBiao();
            }
            return date;
        }

        /// <summary>
        /// 按类型的公共属性建表的列
        /// </summary>
        public static DataTable GetDTColumns(Type type)
        {
            DataTable dt = new DataTable(type.Name);
            foreach (var p in type.GetProperties())
            {
                dt.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            }
            return dt;
        }
    }
}
