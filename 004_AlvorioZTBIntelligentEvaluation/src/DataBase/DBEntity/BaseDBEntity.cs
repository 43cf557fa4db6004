/*
 * Builds the SQL text for single-table insert, select, update and delete of an entity whose table
 * name is its class name. Subclasses call Record for each field they set, which fills a parameter
 * map keyed by field name. The Get*SqlCommand methods turn that map into column lists and ':name'
 * placeholders, while the target row for select, update and delete is picked by an inline ROWGUID
 * condition that needs _IsInit to be true. GetSqlCommand dispatches by command type, and
 * InitEntitySqlCmd builds list queries with extra named conditions. The values themselves are
 * bound where the command runs, as DBTableHelper does by reading DataCmdParameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.Log;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
	public abstract class BaseDBEntity : IBaseDBEntity
	{
		/// <summary>
		/// Holds one parameter for every field set since construction. Its order drives the column
		/// order in INSERT and UPDATE, and if it is empty, select, insert and update all throw.
		/// </summary>
		protected readonly Dictionary<string, DBCmdParameter> dicDataCmdParameter;

		protected string m_sTableName;

		protected string _rowGuid;

		/// <summary>
		/// Must be true before any statement with a WHERE clause is built, because
		/// GetWhereCondition throws otherwise; this class never sets it, so a subclass has to.
		/// </summary>
		protected bool _IsInit;

		public string TableName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_sTableName;
			}
		}

		public Dictionary<string, DBCmdParameter> DataCmdParameter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return dicDataCmdParameter;
			}
		}

		public string RowGuid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _rowGuid;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Record("ROWGUID", DbType.String, value);
				_rowGuid = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected abstract string GetTableFields();

		public abstract IBaseDBEntity FillEntity(IDataReader dataReader);

		public abstract void Select(DBOperateBase dbOptBase);

		public abstract void Insert(DBOperateBase dbOptBase);

		public abstract void Delete(DBOperateBase dbOptBase);

		public abstract void Update(DBOperateBase dbOptBase);

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Record(string p_sFieldName, DbType p_dbType, object p_Value)
		{
			dicDataCmdParameter[p_sFieldName] = new DBCmdParameter();
			dicDataCmdParameter[p_sFieldName].FieldName = p_sFieldName;
			dicDataCmdParameter[p_sFieldName].DbType = p_dbType;
			dicDataCmdParameter[p_sFieldName].Value = p_Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual string GetSelectSqlCommand()
		{
			StringBuilder stringBuilder = new StringBuilder();
			if (dicDataCmdParameter.Count == 0)
			{
				throw new Exception(Logger.ERR_TABLE_NOT_INIT);
			}
			stringBuilder.Append("SELECT ");
			stringBuilder.Append(GetTableFields());
			stringBuilder.Append(" FROM ");
			stringBuilder.Append(TableName);
			stringBuilder.Append(" WHERE ");
			stringBuilder.Append(GetWhereCondition());
			return stringBuilder.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual string GetUpdateSqlCommand()
		{
			StringBuilder stringBuilder = new StringBuilder();
			if (dicDataCmdParameter.Count == 0)
			{
				throw new Exception(Logger.ERR_TABLE_NOT_INIT);
			}
			stringBuilder.Append("UPDATE ");
			stringBuilder.Append(TableName);
			stringBuilder.Append(" SET ");
			stringBuilder.Append(GetSetSql(dicDataCmdParameter));
			stringBuilder.Append(" WHERE ");
			stringBuilder.Append(GetWhereCondition());
			return stringBuilder.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual string GetInsertSqlCommand()
		{
			StringBuilder stringBuilder = new StringBuilder();
			if (dicDataCmdParameter.Count == 0)
			{
				throw new Exception(Logger.ERR_TABLE_NOT_INIT);
			}
			stringBuilder.Append("INSERT INTO ");
			stringBuilder.Append(TableName);
			stringBuilder.Append("(");
			stringBuilder.Append(GetSelectSql(dicDataCmdParameter));
			stringBuilder.Append(") VALUES(");
			stringBuilder.Append(GetInsertSql(dicDataCmdParameter));
			stringBuilder.Append(") ");
			return stringBuilder.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual string GetDeleteSqlCommand()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("DELETE FROM ");
			stringBuilder.Append(TableName);
			stringBuilder.Append(" WHERE ");
			stringBuilder.Append(GetWhereCondition());
			return stringBuilder.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual string GetWhereCondition()
		{
			if (!_IsInit)
			{
				throw new Exception(Logger.ERR_TABLE_NOT_INIT);
			}
			return "ROWGUID='" + (_rowGuid == null ? null : _rowGuid.Replace("'", "''")) + "'";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string InitEntitySqlCmd(string sSqlWhere, params DBCmdParameter[] p_lstCmdParameter)
		{
			// 调用方给出完整的查询语句（如资质文件查询）时原样使用，参数由调用方在语句中写出
			if (sSqlWhere != null && sSqlWhere.TrimStart().StartsWith("select", StringComparison.OrdinalIgnoreCase))
			{
				return sSqlWhere;
			}
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("SELECT ");
			stringBuilder.Append(GetTableFields());
			stringBuilder.Append(" FROM ");
			stringBuilder.Append(m_sTableName);
			if (!string.IsNullOrEmpty(sSqlWhere))
			{
				stringBuilder.Append(" WHERE ");
				stringBuilder.Append(sSqlWhere);
			}
			Dictionary<string, DBCmdParameter> dicWhereCmdParameter = new Dictionary<string, DBCmdParameter>();
			foreach (DBCmdParameter dBCmdParameter in p_lstCmdParameter)
			{
				// Add throws if two parameters share a FieldName. With no parameters the map stays
				// empty and no extra condition is appended.
				dicWhereCmdParameter.Add(dBCmdParameter.FieldName, dBCmdParameter);
			}
			string text = GetWhereSql(dicWhereCmdParameter);
			if (!string.IsNullOrEmpty(text))
			{
				if (string.IsNullOrEmpty(sSqlWhere))
				{
					stringBuilder.Append(" WHERE ");
				}
				else
				{
					stringBuilder.Append(" AND ");
				}
				stringBuilder.Append(text);
			}
			return stringBuilder.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string GetSqlCommand(DBCmdType p_cmdType)
		{
			StringBuilder stringBuilder = new StringBuilder();
			switch (p_cmdType)
			{
			case DBCmdType.Insert:
				return GetInsertSqlCommand();
			case DBCmdType.Update:
				return GetUpdateSqlCommand();
			case DBCmdType.Select:
				return GetSelectSqlCommand();
			case DBCmdType.Delete:
				return GetDeleteSqlCommand();
			default:
				return stringBuilder.ToString();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected string GetSelectSql(Dictionary<string, DBCmdParameter> p_dicDataCmdParameter)
		{
			StringBuilder stringBuilder = new StringBuilder();
			bool flag = true;
			if (p_dicDataCmdParameter != null)
			{
				foreach (DBCmdParameter value in p_dicDataCmdParameter.Values)
				{
					if (flag)
					{
						flag = false;
					}
					else
					{
						stringBuilder.Append(',');
					}
					stringBuilder.Append(value.FieldName);
				}
			}
			return stringBuilder.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected string GetWhereSql(Dictionary<string, DBCmdParameter> p_dicWhereCmdParameter)
		{
			StringBuilder stringBuilder = new StringBuilder();
			bool flag = true;
			if (p_dicWhereCmdParameter != null)
			{
				foreach (DBCmdParameter value in p_dicWhereCmdParameter.Values)
				{
					if (flag)
					{
						flag = false;
					}
					else
					{
						stringBuilder.Append(" AND ");
					}
					stringBuilder.Append(value.FieldName);
					stringBuilder.Append("=:");
					stringBuilder.Append(value.FieldName);
				}
			}
			return stringBuilder.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected string GetInsertSql(Dictionary<string, DBCmdParameter> p_dicDataCmdParameter)
		{
			StringBuilder stringBuilder = new StringBuilder();
			bool flag = true;
			if (p_dicDataCmdParameter != null)
			{
				foreach (DBCmdParameter value in p_dicDataCmdParameter.Values)
				{
					if (flag)
					{
						flag = false;
					}
					else
					{
						stringBuilder.Append(',');
					}
					stringBuilder.Append(":" + value.FieldName);
				}
			}
			return stringBuilder.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected string GetSetSql(Dictionary<string, DBCmdParameter> p_dicDataCmdParameter)
		{
			StringBuilder stringBuilder = new StringBuilder();
			bool flag = true;
			if (p_dicDataCmdParameter != null)
			{
				foreach (DBCmdParameter value in p_dicDataCmdParameter.Values)
				{
					if (flag)
					{
						flag = false;
					}
					else
					{
						stringBuilder.Append(",");
					}
					stringBuilder.Append(value.FieldName);
					stringBuilder.Append("=:");
					stringBuilder.Append(value.FieldName);
				}
			}
			return stringBuilder.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected BaseDBEntity()
		{
			dicDataCmdParameter = new Dictionary<string, DBCmdParameter>();
			// 表名即实体类名（如 PingBiao_BiaoDuan）
			m_sTableName = GetType().Name;
		}
	}
}
