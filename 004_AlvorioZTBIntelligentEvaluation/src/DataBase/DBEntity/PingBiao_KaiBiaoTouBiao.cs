/*
 * Maps one row of the bid-opening table to an object and back, and loads, saves and deletes such
 * rows through DBTableHelper. Every property setter passes its column name, DbType and new value
 * to the inherited Record method before it stores the value in its field. Reading goes the other
 * way: FillEntity copies reader columns straight into the backing fields without calling Record.
 * The static QueryOne and QueryList build a SELECT from a WHERE fragment plus parameters, while
 * the instance Select, Insert, Update and Delete work on the current object.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
	/// <summary>
	/// 开标投标情况
	/// </summary>
	public class PingBiao_KaiBiaoTouBiao : BaseDBEntity
	{
		// 投标文件导入（ZTBFileImport.BidFile/.TechFile）所用的字段
		private string _touBiaoFanWeiCID, _undertakingFileEncode, _bidFileEncode, _softWare, _softWareVer, _softWareSign, _biaoShuPath;
		/// <summary>
		/// These seven bid-file import columns follow the same setter pattern, but they are absent
		/// from GetTableFields and FillEntity never reads them. An entity loaded from a query
		/// therefore leaves them null; they only flow to the database through the values passed to
		/// Record.
		/// </summary>
		public string TouBiaoFanWeiCID { get { return _touBiaoFanWeiCID; } set { Record("TouBiaoFanWeiCID", DbType.String, value); _touBiaoFanWeiCID = value; } }
		public string UndertakingFileEncode { get { return _undertakingFileEncode; } set { Record("UndertakingFileEncode", DbType.String, value); _undertakingFileEncode = value; } }
		public string BidFileEncode { get { return _bidFileEncode; } set { Record("BidFileEncode", DbType.String, value); _bidFileEncode = value; } }
		public string SoftWare { get { return _softWare; } set { Record("SoftWare", DbType.String, value); _softWare = value; } }
		public string SoftWareVer { get { return _softWareVer; } set { Record("SoftWareVer", DbType.String, value); _softWareVer = value; } }
		public string SoftWareSign { get { return _softWareSign; } set { Record("SoftWareSign", DbType.String, value); _softWareSign = value; } }
		/// <summary>
		/// BiaoShuPath is exposed only as a setter method with no getter. The value passed to
		/// Record is the only way it reaches the database from this class.
		/// </summary>
		public void SetBiaoShuPath(string value) { Record("BiaoShuPath", DbType.String, value); _biaoShuPath = value; }

		#region 属性
		/// <summary>
		/// Each property in this region uses the same setter shape: Record is called with the
		/// matching column name and DbType, then the field is assigned.
		/// </summary>
		private string _biaoDuanGuid;
		public string BiaoDuanGuid
		{
			get { return _biaoDuanGuid; }
			set { Record("BiaoDuanGuid", DbType.String , value );_biaoDuanGuid = value; }
		}
		private string _danWeiGuid;
		public string DanWeiGuid
		{
			get { return _danWeiGuid; }
			set { Record("DanWeiGuid", DbType.String , value );_danWeiGuid = value; }
		}
		private string _danWeiName;
		public string DanWeiName
		{
			get { return _danWeiName; }
			set { Record("DanWeiName", DbType.String , value );_danWeiName = value; }
		}
		private string _useToolName;
		public string UseToolName
		{
			get { return _useToolName; }
			set { Record("UseToolName", DbType.String , value );_useToolName = value; }
		}
		private string _touBiaoTotal;
		public string TouBiaoTotal
		{
			get { return _touBiaoTotal; }
			set { Record("TouBiaoTotal", DbType.String , value );_touBiaoTotal = value; }
		}
		private string _xiangMuJL;
		public string XiangMuJL
		{
			get { return _xiangMuJL; }
			set { Record("XiangMuJL", DbType.String , value );_xiangMuJL = value; }
		}
		private string _baoZhengJin;
		public string BaoZhengJin
		{
			get { return _baoZhengJin; }
			set { Record("BaoZhengJin", DbType.String , value );_baoZhengJin = value; }
		}
		private string _gongQi;
		public string GongQi
		{
			get { return _gongQi; }
			set { Record("GongQi", DbType.String , value );_gongQi = value; }
		}
		private string _zlcn;
		public string Zlcn
		{
			get { return _zlcn; }
			set { Record("Zlcn", DbType.String , value );_zlcn = value; }
		}
		private string _faRenDb;
		public string FaRenDb
		{
			get { return _faRenDb; }
			set { Record("FaRenDb", DbType.String , value );_faRenDb = value; }
		}
		private string _tBMakeMacAddress;
		public string TBMakeMacAddress
		{
			get { return _tBMakeMacAddress; }
			set { Record("TBMakeMacAddress", DbType.String , value );_tBMakeMacAddress = value; }
		}
		/// <summary>
		/// Both date fields default to DateTime.MinValue until they are set or filled from a row.
		/// </summary>
		private DateTime _tBCreateDate;
		public DateTime TBCreateDate
		{
			get { return _tBCreateDate; }
			set { Record("TBCreateDate", DbType.DateTime , value );_tBCreateDate = value; }
		}
		private DateTime _endBiaoShuDate;
		public DateTime EndBiaoShuDate
		{
			get { return _endBiaoShuDate; }
			set { Record("EndBiaoShuDate", DbType.DateTime , value );_endBiaoShuDate = value; }
		}
		private string _suoNumber;
		public string SuoNumber
		{
			get { return _suoNumber; }
			set { Record("SuoNumber", DbType.String , value );_suoNumber = value; }
		}
		private string _jiaoYanNumber;
		public string JiaoYanNumber
		{
			get { return _jiaoYanNumber; }
			set { Record("JiaoYanNumber", DbType.String , value );_jiaoYanNumber = value; }
		}
		private string _createGuid;
		public string CreateGuid
		{
			get { return _createGuid; }
			set { Record("CreateGuid", DbType.String , value );_createGuid = value; }
		}
		#endregion

		
		#region 方法路口
        // 查询类映射
		public override IBaseDBEntity FillEntity(IDataReader dataReader)
        {
			// RowGuid is read without a check and stored in the base class field. The remaining
			// columns are copied one by one, with no setters and no Record calls.
			_rowGuid = dataReader["RowGuid"].ToString();
			// A database NULL arrives as DBNull.Value, not null, so this test passes for it.
			// DBNull.ToString() then yields an empty string rather than null.
			if (dataReader["BiaoDuanGuid"] != null)
			{
				_biaoDuanGuid = dataReader["BiaoDuanGuid"].ToString();
			}
			if (dataReader["DanWeiGuid"] != null)
			{
				_danWeiGuid = dataReader["DanWeiGuid"].ToString();
			}
			if (dataReader["DanWeiName"] != null)
			{
				_danWeiName = dataReader["DanWeiName"].ToString();
			}
			if (dataReader["UseToolName"] != null)
			{
				_useToolName = dataReader["UseToolName"].ToString();
			}
			if (dataReader["TouBiaoTotal"] != null)
			{
				_touBiaoTotal = dataReader["TouBiaoTotal"].ToString();
			}
			if (dataReader["XiangMuJL"] != null)
			{
				_xiangMuJL = dataReader["XiangMuJL"].ToString();
			}
			if (dataReader["BaoZhengJin"] != null)
			{
				_baoZhengJin = dataReader["BaoZhengJin"].ToString();
			}
			if (dataReader["GongQi"] != null)
			{
				_gongQi = dataReader["GongQi"].ToString();
			}
			if (dataReader["Zlcn"] != null)
			{
				_zlcn = dataReader["Zlcn"].ToString();
			}
			if (dataReader["FaRenDb"] != null)
			{
				_faRenDb = dataReader["FaRenDb"].ToString();
			}
			if (dataReader["TBMakeMacAddress"] != null)
			{
				_tBMakeMacAddress = dataReader["TBMakeMacAddress"].ToString();
			}
            if (dataReader["TBCreateDate"] != null)
			{
			    // The date is parsed from the string GetDataReaderValue returns, with "1900-01-01"
			    // supplied as the fallback. That fallback parses to 1 January 1900, so a missing
			    // value becomes that date instead of MinValue. Any other text that DateTime.Parse
			    // cannot read throws a FormatException.
			    _tBCreateDate = DateTime.Parse(CommonFunctions.GetDataReaderValue(dataReader, "TBCreateDate", "1900-01-01"));
			}
			if (dataReader["EndBiaoShuDate"] != null)
			{
				_endBiaoShuDate = DateTime.Parse(CommonFunctions.GetDataReaderValue(dataReader, "EndBiaoShuDate", "1900-01-01"));
			}
			if (dataReader["SuoNumber"] != null)
			{
				_suoNumber = dataReader["SuoNumber"].ToString();
			}
			if (dataReader["JiaoYanNumber"] != null)
			{
				_jiaoYanNumber = dataReader["JiaoYanNumber"].ToString();
			}
			if(dataReader["CreateGuid"] != null)
			{
				_createGuid = dataReader["CreateGuid"].ToString();
            }
            // Marks the entity as filled from the database once every column has been copied.
            _IsInit = true;
            return this;
        }

        /// <summary>
        /// 获取数据表字段
        /// </summary>
        protected override string GetTableFields()
        {
            // This list must stay in step with the columns FillEntity reads. A column that
            // FillEntity reads but that is missing here would not be selected, and the reader
            // lookup would fail.
            return "RowGuid,BiaoDuanGuid,DanWeiGuid,DanWeiName,UseToolName,TouBiaoTotal,XiangMuJL,BaoZhengJin,GongQi,Zlcn,FaRenDb,TBMakeMacAddress,TBCreateDate,EndBiaoShuDate,SuoNumber,JiaoYanNumber,CreateGuid";
        }

		public override void Select(DBOperateBase dbOptBase) 
		{
            // Refills this instance in place with an empty SQL string, so the helper decides the
            // statement. The key comes from the "RowGuid" entry of dicDataCmdParameter, so that
            // entry must already exist before Select is called.
            new DBTableHelper<PingBiao_KaiBiaoTouBiao>(dbOptBase).QueryTableEntity(dataReader => (PingBiao_KaiBiaoTouBiao)this.FillEntity(dataReader), "", dicDataCmdParameter["RowGuid"]); 
 		}

		public override void Insert(DBOperateBase dbOptBase) 
		{
            // Passes the whole entity, including what its setters have recorded, and lets the
            // helper build the INSERT. Update and Delete below follow the same pattern.
            new DBTableHelper<PingBiao_KaiBiaoTouBiao>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Insert);
        }

        public override void Update(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_KaiBiaoTouBiao>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Update);
        }

		public override void Delete(DBOperateBase dbOptBase) 
		{
            new DBTableHelper<PingBiao_KaiBiaoTouBiao>(dbOptBase).ExecuteDBCommand(this , DBCmdType.Delete);
		}

		public static PingBiao_KaiBiaoTouBiao QueryOne(DBOperateBase dbOptBase, string sSqlWhere ="", params DBCmdParameter[] p_lstCmdParameter) 
        {
            // A throwaway instance is used both to build the SQL through InitEntitySqlCmd and as
            // the target that the reader row is filled into.
            PingBiao_KaiBiaoTouBiao entity = new PingBiao_KaiBiaoTouBiao();

            // The WHERE fragment and the parameters go into InitEntitySqlCmd, and the same
            // parameters are also passed on to the helper to be bound when the query runs.
            return new DBTableHelper<PingBiao_KaiBiaoTouBiao>(dbOptBase).QueryTableEntity(dataReader => (PingBiao_KaiBiaoTouBiao)entity.FillEntity(dataReader), entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
		}

        public static List<PingBiao_KaiBiaoTouBiao> QueryList(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            // Here the instance only supplies InitEntitySqlCmd; rows are not filled into it.
            PingBiao_KaiBiaoTouBiao entity = new PingBiao_KaiBiaoTouBiao();

            // The first lambda creates a new entity. The second calls the delegate it receives and
            // fills the result from the current reader row, so the list holds whatever objects
            // that delegate returns.
            return new DBTableHelper<PingBiao_KaiBiaoTouBiao>(dbOptBase).QueryTableLstEntity(()=>new PingBiao_KaiBiaoTouBiao(),
                                                                                                        (sender, dataReader) => (PingBiao_KaiBiaoTouBiao)sender().FillEntity(dataReader), 
                                                                                                        entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), 
                                                                                                        p_lstCmdParameter);
        }
		#endregion
	}
}
