/*
 * Runs SQL against the SQLite connection held by a DBOperateBase. The SQL is either a non-query
 * built by the entity itself or a reader query whose rows are mapped to entities by delegates the
 * caller supplies. Each public method opens the connection, creates a command, adds each
 * DBCmdParameter by FieldName with its DbType and value, and executes. The connection is closed in
 * finally whether or not the call failed. The connection object must be a SQLiteConnection, or the
 * cast throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Entity;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase
{
	public class DBTableHelper<T> where T : IBaseDBEntity
	{
		public delegate T DBReaderEntityHandle(IDataReader reader);

		public delegate T DBReaderListEntityHandle(CreateEntityHandle handle, IDataReader reader);

		/// <summary>
		/// Lets list reading create a fresh entity for each row.
		/// </summary>
		public delegate T CreateEntityHandle();

		protected readonly DBOperateBase m_dbOptBase;

		public DBTableHelper(DBOperateBase dbOptBase)
		{
			m_dbOptBase = dbOptBase;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ExecuteDBCommand(T entity, DBCmdType dBCmdType)
		{
			try
			{
				m_dbOptBase.OpenConn();
				using (SQLiteCommand sQLiteCommand = new SQLiteCommand(entity.GetSqlCommand(dBCmdType), (SQLiteConnection)(object)m_dbOptBase.Connection))
				{
					// Delete SQL has its row key written in and no placeholders, so no parameters
					// are bound for it.
					if (dBCmdType != DBCmdType.Delete)
					{
						foreach (DBCmdParameter value in entity.DataCmdParameter.Values)
						{
							sQLiteCommand.Parameters.Add(value.FieldName, value.DbType);
							((DbParameter)sQLiteCommand.Parameters[value.FieldName]).Value = value.Value;
						}
					}
					((DbCommand)sQLiteCommand).ExecuteNonQuery();
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				m_dbOptBase.CloseConn();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public T QueryTableEntity(DBReaderEntityHandle dataReaderHandle, string sSqlCmd, params DBCmdParameter[] p_lstCmdParameter)
		{
			try
			{
				m_dbOptBase.OpenConn();
				using (SQLiteCommand sQLiteCommand = new SQLiteCommand(sSqlCmd, (SQLiteConnection)(object)m_dbOptBase.Connection))
				{
					foreach (DBCmdParameter dBCmdParameter in p_lstCmdParameter)
					{
						sQLiteCommand.Parameters.Add(dBCmdParameter.FieldName, dBCmdParameter.DbType);
						((DbParameter)sQLiteCommand.Parameters[dBCmdParameter.FieldName]).Value = dBCmdParameter.Value;
					}
					using (IDataReader dataReader = sQLiteCommand.ExecuteReader())
					{
						while (dataReader.Read())
						{
							// Returning here disposes the reader and the command before finally
							// closes the connection.
							return dataReaderHandle(dataReader);
						}
					}
					return default(T);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				m_dbOptBase.CloseConn();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<T> QueryTableLstEntity(CreateEntityHandle createEntityHandle, DBReaderListEntityHandle dataReaderHandle, string sSqlCmd, params DBCmdParameter[] p_lstCmdParameter)
		{
			try
			{
				List<T> list = new List<T>();
				m_dbOptBase.OpenConn();
				using (SQLiteCommand sQLiteCommand = new SQLiteCommand(sSqlCmd, (SQLiteConnection)(object)m_dbOptBase.Connection))
				{
					foreach (DBCmdParameter dBCmdParameter in p_lstCmdParameter)
					{
						sQLiteCommand.Parameters.Add(dBCmdParameter.FieldName, dBCmdParameter.DbType);
						((DbParameter)sQLiteCommand.Parameters[dBCmdParameter.FieldName]).Value = dBCmdParameter.Value;
					}
					using (IDataReader dataReader = sQLiteCommand.ExecuteReader())
					{
						while (dataReader.Read())
						{
							list.Add(dataReaderHandle(createEntityHandle, dataReader));
						}
					}
					return list;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				m_dbOptBase.CloseConn();
			}
		}
	}
}
