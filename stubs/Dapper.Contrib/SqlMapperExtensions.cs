// Stand-in for Dapper.Contrib.Extensions.SqlMapperExtensions (Dapper.Contrib is not served on NuGet):
// only Insert<T> and GetList<T>, the members TalmeLia.Bizlogic calls. The SQL runs through the served Dapper.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Dapper.Contrib.Extensions
{
    public static class SqlMapperExtensions
    {
        /// <summary>
        /// 插入一行：表名为类名（实体无 [Table] 特性，SQL 用的表名即类名），列为全部可读写的公共属性，值以参数传入。
        /// 返回受影响的行数。
        /// </summary>
        public static long Insert<T>(this IDbConnection connection, T entityToInsert, IDbTransaction transaction = null, int? commandTimeout = null) where T : class
        {
            Type type = typeof(T);
            PropertyInfo[] props = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0).ToArray();
            string columns = string.Join(",", props.Select(p => "[" + p.Name + "]"));
            string values = string.Join(",", props.Select(p => "@" + p.Name));
            string sql = "insert into [" + type.Name + "] (" + columns + ") values (" + values + ")";
            return connection.Execute(sql, entityToInsert, transaction, commandTimeout);
        }

        /// <summary>
        /// 执行给定的查询语句，返回实体列表。
        /// </summary>
        public static IEnumerable<T> GetList<T>(this IDbConnection connection, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null)
        {
            return connection.Query<T>(sql, param, transaction, true, commandTimeout);
        }
    }
}
