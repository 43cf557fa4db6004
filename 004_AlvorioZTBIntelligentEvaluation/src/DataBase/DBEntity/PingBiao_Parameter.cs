/*
 * Holds one row of the pingbiao_parameter table as an entity with property setters, a row reader
 * and database commands. Each property setter passes its column name, a DbType and the new value
 * to the inherited Record call, then stores the value in a backing field. FillEntity goes the
 * other way: it writes the backing fields straight from an IDataReader, so loading a row never
 * calls Record, and then it sets _IsInit. Select, Insert, Update and Delete each wrap the given
 * DBOperateBase in a new DBTableHelper. QueryOne and QueryList build their SQL through
 * InitEntitySqlCmd and turn result rows into entities with FillEntity.
 */
using System;
using System.Data;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System.Collections.Generic;
using System.Data.Common;
namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    /// <summary>
    /// Column handling, the recorded-value store, _rowGuid, _IsInit and dicDataCmdParameter all
    /// come from BaseDBEntity; this class only supplies the column list, the row-to-field mapping
    /// and the typed command calls.
    /// </summary>
    public class PingBiao_Parameter : BaseDBEntity
    {
        /// <summary>评分点（导入普标表时读入）</summary>
        public List<PingBiao_PFD> PFDList { get; set; } = new List<PingBiao_PFD>();
        private string _scrollbars;
        /// <summary>
        /// The setter records under "scrollbars", but that name is not in GetTableFields and
        /// FillEntity never reads it, so a freshly loaded entity has a null Scrollbars.
        /// </summary>
        public string Scrollbars { get { return _scrollbars; } set { base.Record("scrollbars", DbType.String, value); _scrollbars = value; } }


        #region Fields
        /// <summary>
        /// The backing fields hold the current values; FillEntity assigns them directly, which is
        /// why reading a row does not produce Record calls the way property assignment does.
        /// </summary>
        private string _biaoDuanGuid;
        private string _pingBiaoBF;
        private string _pingBiaoType;
        private string _yuShenIsNeed;
        private string _tech_IsAnBiao;
        private string _tech_PingFenMethod;
        private string _econ_PingFenMethod;
        private string _zongHePFMethod;
        private string _qT_PingFenMethod;
        private string _techPWS;
        private string _economicPWS;
        private string _zhPWS;
        private string _qTPWS;
        /// <summary>
        /// Decimal and int fields start at 0 on a new entity and stay there when FillEntity skips
        /// them or no value is ever assigned.
        /// </summary>
        private decimal _tech_PassPoint;
        private decimal _tech_LastPassPoint;
        private string _isDaFenPanDingPass;
        private string _pBJCalcType;
        private string _techDFType;
        private string _economicDFType;
        private string _zhDFType;
        private string _qTDFType;
        private decimal _zgj;
        private decimal _zlje;
        private string _tBRCalcJZZType;
        private decimal _eco_PassPoint;
        private decimal _eco_LastPassPoint;
        private decimal _zh_PassPoint;
        private decimal _zh_LastPassPoint;
        private decimal _qT_PassPoint;
        private decimal _qT_LastPassPoint;
        private int _chuBuPWS;
        private decimal _eco_Heavyweights;
        private decimal _tech_Heavyweights;
        private decimal _zhongHe_Heavyweights;
        private decimal _qiTa_Heavyweights;
        #endregion

        #region Properties
        /// <summary>
        /// Every setter below calls Record before assigning the field, so if Record throws, the
        /// field keeps its old value; the string passed to Record matches the column name used in
        /// GetTableFields and FillEntity.
        /// </summary>
        public string BiaoDuanGuid
        {
            set { base.Record("biaoDuanGuid", DbType.String, value);; _biaoDuanGuid = value; }
            get { return _biaoDuanGuid; }
        }

        public string PingBiaoBF
        {
            set { base.Record("pingBiaoBF", DbType.String, value);; _pingBiaoBF = value; }
            get { return _pingBiaoBF; }
        }

        public string PingBiaoType
        {
            set { base.Record("pingBiaoType", DbType.String, value);; _pingBiaoType = value; }
            get { return _pingBiaoType; }
        }

        public string YuShenIsNeed
        {
            set { base.Record("yuShenIsNeed", DbType.String, value);; _yuShenIsNeed = value; }
            get { return _yuShenIsNeed; }
        }

        public string Tech_IsAnBiao
        {
            set { base.Record("tech_IsAnBiao", DbType.String, value);; _tech_IsAnBiao = value; }
            get { return _tech_IsAnBiao; }
        }

        public string Tech_PingFenMethod
        {
            set { base.Record("tech_PingFenMethod", DbType.String, value);; _tech_PingFenMethod = value; }
            get { return _tech_PingFenMethod; }
        }

        public string Econ_PingFenMethod
        {
            set { base.Record("econ_PingFenMethod", DbType.String, value);; _econ_PingFenMethod = value; }
            get { return _econ_PingFenMethod; }
        }

        public string ZongHePFMethod
        {
            set { base.Record("zongHePFMethod", DbType.String, value);; _zongHePFMethod = value; }
            get { return _zongHePFMethod; }
        }

        public string QT_PingFenMethod
        {
            set { base.Record("qT_PingFenMethod", DbType.String, value);; _qT_PingFenMethod = value; }
            get { return _qT_PingFenMethod; }
        }

        public string TechPWS
        {
            set { base.Record("techPWS", DbType.String, value);; _techPWS = value; }
            get { return _techPWS; }
        }

        public string EconomicPWS
        {
            set { base.Record("economicPWS", DbType.String, value);; _economicPWS = value; }
            get { return _economicPWS; }
        }

        public string ZhPWS
        {
            set { base.Record("zhPWS", DbType.String, value);; _zhPWS = value; }
            get { return _zhPWS; }
        }

        public string QTPWS
        {
            set { base.Record("qTPWS", DbType.String, value);; _qTPWS = value; }
            get { return _qTPWS; }
        }

        /// <summary>
        /// Decimal properties record with DbType.Decimal; the getter returns the plain field, so an
        /// unset value reads as 0m rather than null.
        /// </summary>
        public decimal Tech_PassPoint
        {
            set { base.Record("tech_PassPoint", DbType.Decimal, value); _tech_PassPoint = value; }
            get { return _tech_PassPoint; }
        }

        public decimal Tech_LastPassPoint
        {
            set { base.Record("tech_LastPassPoint", DbType.Decimal, value); _tech_LastPassPoint = value; }
            get { return _tech_LastPassPoint; }
        }

        public string IsDaFenPanDingPass
        {
            set { base.Record("isDaFenPanDingPass", DbType.String, value);; _isDaFenPanDingPass = value; }
            get { return _isDaFenPanDingPass; }
        }

        public string PBJCalcType
        {
            set { base.Record("pBJCalcType", DbType.String, value);; _pBJCalcType = value; }
            get { return _pBJCalcType; }
        }

        public string TechDFType
        {
            set { base.Record("techDFType", DbType.String, value);; _techDFType = value; }
            get { return _techDFType; }
        }

        public string EconomicDFType
        {
            set { base.Record("economicDFType", DbType.String, value);; _economicDFType = value; }
            get { return _economicDFType; }
        }

        public string ZhDFType
        {
            set { base.Record("zhDFType", DbType.String, value);; _zhDFType = value; }
            get { return _zhDFType; }
        }

        public string QTDFType
        {
            set { base.Record("qTDFType", DbType.String, value);; _qTDFType = value; }
            get { return _qTDFType; }
        }

        public decimal Zgj
        {
            set { base.Record("zgj", DbType.Decimal, value); _zgj = value; }
            get { return _zgj; }
        }

        public decimal Zlje
        {
            set { base.Record("zlje", DbType.Decimal, value); _zlje = value; }
            get { return _zlje; }
        }

        public string TBRCalcJZZType
        {
            set { base.Record("tBRCalcJZZType", DbType.String, value);; _tBRCalcJZZType = value; }
            get { return _tBRCalcJZZType; }
        }

        public decimal Eco_PassPoint
        {
            set { base.Record("eco_PassPoint", DbType.Decimal, value); _eco_PassPoint = value; }
            get { return _eco_PassPoint; }
        }

        public decimal Eco_LastPassPoint
        {
            set { base.Record("eco_LastPassPoint", DbType.Decimal, value); _eco_LastPassPoint = value; }
            get { return _eco_LastPassPoint; }
        }

        public decimal Zh_PassPoint
        {
            set { base.Record("zh_PassPoint", DbType.Decimal, value); _zh_PassPoint = value; }
            get { return _zh_PassPoint; }
        }

        public decimal Zh_LastPassPoint
        {
            set { base.Record("zh_LastPassPoint", DbType.Decimal, value); _zh_LastPassPoint = value; }
            get { return _zh_LastPassPoint; }
        }

        public decimal QT_PassPoint
        {
            set { base.Record("qT_PassPoint", DbType.Decimal, value); _qT_PassPoint = value; }
            get { return _qT_PassPoint; }
        }

        public decimal QT_LastPassPoint
        {
            set { base.Record("qT_LastPassPoint", DbType.Decimal, value); _qT_LastPassPoint = value; }
            get { return _qT_LastPassPoint; }
        }

        /// <summary>
        /// The only integer column; it is recorded as DbType.Int32 and read back by FillEntity with
        /// a direct unboxing cast instead of the text-parse path used for decimals.
        /// </summary>
        public int ChuBuPWS
        {
            set { base.Record("chuBuPWS", DbType.Int32, value); ; _chuBuPWS = value; }
            get { return _chuBuPWS; }
        }

        public decimal Eco_Heavyweights
        {
            set { base.Record("eco_Heavyweights", DbType.Decimal, value); _eco_Heavyweights = value; }
            get { return _eco_Heavyweights; }
        }

        public decimal Tech_Heavyweights
        {
            set { base.Record("tech_Heavyweights", DbType.Decimal, value); _tech_Heavyweights = value; }
            get { return _tech_Heavyweights; }
        }

        public decimal ZhongHe_Heavyweights
        {
            set { base.Record("zhongHe_Heavyweights", DbType.Decimal, value); _zhongHe_Heavyweights = value; }
            get { return _zhongHe_Heavyweights; }
        }

        public decimal QiTa_Heavyweights
        {
            set { base.Record("qiTa_Heavyweights", DbType.Decimal, value); _qiTa_Heavyweights = value; }
            get { return _qiTa_Heavyweights; }
        }
        #endregion

        #region Public Methods


        /// <summary>
        /// Maps the current reader row onto this instance and returns it, so callers can cast the
        /// IBaseDBEntity result back to PingBiao_Parameter.
        /// </summary>
        public override IBaseDBEntity FillEntity(System.Data.IDataReader dataReader)
        {
            // rowGuid is read with no guard, so the result set has to contain that column.
            _rowGuid = dataReader["rowGuid"].ToString();
            // These guards compare the boxed column value to null; a database NULL arrives as
            // DBNull.Value, which is not null, so it passes and its ToString result is stored in
            // the string field.
            if (dataReader["biaoDuanGuid"] !=  null) _biaoDuanGuid = dataReader["biaoDuanGuid"].ToString();
            if (dataReader["pingBiaoBF"] !=  null) _pingBiaoBF = dataReader["pingBiaoBF"].ToString();
            if (dataReader["pingBiaoType"] !=  null) _pingBiaoType = dataReader["pingBiaoType"].ToString();
            if (dataReader["yuShenIsNeed"] !=  null) _yuShenIsNeed = dataReader["yuShenIsNeed"].ToString();
            if (dataReader["tech_IsAnBiao"] !=  null) _tech_IsAnBiao = dataReader["tech_IsAnBiao"].ToString();
            if (dataReader["tech_PingFenMethod"] !=  null) _tech_PingFenMethod = dataReader["tech_PingFenMethod"].ToString();
            if (dataReader["econ_PingFenMethod"] !=  null) _econ_PingFenMethod = dataReader["econ_PingFenMethod"].ToString();
            if (dataReader["zongHePFMethod"] !=  null) _zongHePFMethod = dataReader["zongHePFMethod"].ToString();
            if (dataReader["qT_PingFenMethod"] !=  null) _qT_PingFenMethod = dataReader["qT_PingFenMethod"].ToString();
            if (dataReader["techPWS"] !=  null) _techPWS = dataReader["techPWS"].ToString();
            if (dataReader["economicPWS"] !=  null) _economicPWS = dataReader["economicPWS"].ToString();
            if (dataReader["zhPWS"] !=  null) _zhPWS = dataReader["zhPWS"].ToString();
            if (dataReader["qTPWS"] !=  null) _qTPWS = dataReader["qTPWS"].ToString();
            // Decimal columns are turned into text by CommonFunctions.GetDataReaderValue, with "0"
            // passed as the fallback argument, and then parsed with decimal.Parse in the current
            // culture. For example, text "85.5" becomes 85.5m. Text that Parse rejects throws
            // FormatException and aborts the fill, leaving the fields read before it already
            // overwritten.
            if (dataReader["tech_PassPoint"] !=  null) _tech_PassPoint = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "tech_PassPoint", "0"));
            if (dataReader["tech_LastPassPoint"] !=  null) _tech_LastPassPoint = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "tech_LastPassPoint", "0"));
            if (dataReader["isDaFenPanDingPass"] !=  null) _isDaFenPanDingPass = dataReader["isDaFenPanDingPass"].ToString();
            if (dataReader["pBJCalcType"] !=  null) _pBJCalcType = dataReader["pBJCalcType"].ToString();
            if (dataReader["techDFType"] !=  null) _techDFType = dataReader["techDFType"].ToString();
            if (dataReader["economicDFType"] !=  null) _economicDFType = dataReader["economicDFType"].ToString();
            if (dataReader["zhDFType"] !=  null) _zhDFType = dataReader["zhDFType"].ToString();
            if (dataReader["qTDFType"] !=  null) _qTDFType = dataReader["qTDFType"].ToString();
            if (dataReader["zgj"] !=  null) _zgj = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "zgj", "0"));
            if (dataReader["zlje"] !=  null) _zlje = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "zlje", "0"));
            if (dataReader["tBRCalcJZZType"] !=  null) _tBRCalcJZZType = dataReader["tBRCalcJZZType"].ToString();
            if (dataReader["eco_PassPoint"] !=  null) _eco_PassPoint = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "eco_PassPoint", "0"));
            if (dataReader["eco_LastPassPoint"] !=  null) _eco_LastPassPoint = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "eco_LastPassPoint", "0"));
            if (dataReader["zh_PassPoint"] !=  null) _zh_PassPoint = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "zh_PassPoint", "0"));
            if (dataReader["zh_LastPassPoint"] !=  null) _zh_LastPassPoint = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "zh_LastPassPoint", "0"));
            if (dataReader["qT_PassPoint"] !=  null) _qT_PassPoint = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "qT_PassPoint", "0"));
            if (dataReader["qT_LastPassPoint"] !=  null) _qT_LastPassPoint = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "qT_LastPassPoint", "0"));
            // This is the one column checked against DBNull.Value, so a NULL leaves _chuBuPWS at
            // its previous value. The (int) cast unboxes, so the provider must hand back a boxed
            // Int32; a boxed long or decimal throws InvalidCastException.
            if (dataReader["chuBuPWS"] != DBNull.Value) _chuBuPWS = (int)dataReader["chuBuPWS"];
            if (dataReader["eco_Heavyweights"] !=  null) _eco_Heavyweights = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "eco_Heavyweights", "0"));
            if (dataReader["tech_Heavyweights"] !=  null) _tech_Heavyweights = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "tech_Heavyweights", "0"));
            if (dataReader["zhongHe_Heavyweights"] !=  null) _zhongHe_Heavyweights = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "zhongHe_Heavyweights", "0"));
            if (dataReader["qiTa_Heavyweights"] !=  null) _qiTa_Heavyweights = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "qiTa_Heavyweights", "0"));
            // Set only after every column has been read, so an exception part-way through leaves
            // the flag unchanged.
            _IsInit = true;

            return this;
        }        
        /// <summary>
        /// Returns the comma-separated column list for this table, with id first and rowGuid last;
        /// the names in between are the same strings the setters record and FillEntity reads, so a
        /// new column has to be added in all three places.
        /// </summary>
        protected override string GetTableFields()
        {
            return "id,biaoDuanGuid,pingBiaoBF,pingBiaoType,yuShenIsNeed,tech_IsAnBiao,tech_PingFenMethod,econ_PingFenMethod,zongHePFMethod,qT_PingFenMethod,techPWS,economicPWS,zhPWS,qTPWS,tech_PassPoint,tech_LastPassPoint,isDaFenPanDingPass,pBJCalcType,techDFType,economicDFType,zhDFType,qTDFType,zgj,zlje,tBRCalcJZZType,eco_PassPoint,eco_LastPassPoint,zh_PassPoint,zh_LastPassPoint,qT_PassPoint,qT_LastPassPoint,chuBuPWS,eco_Heavyweights,tech_Heavyweights,zhongHe_Heavyweights,qiTa_Heavyweights,rowGuid";
        }


        /// <summary>
        /// Loads into this instance: ReaderHandle fills the current object. The SQL argument is
        /// empty, and the value stored under "id" in dicDataCmdParameter is passed as the
        /// parameter, so that entry has to exist before Select is called.
        /// </summary>
        public override void Select(DBOperateBase dbOptBase)
        {
            var dbOpt = new DBTableHelper<PingBiao_Parameter>(dbOptBase);
            dbOpt.QueryTableEntity(ReaderHandle, string.Empty,  dicDataCmdParameter["id"] );
        }
        /// <summary>
        /// Insert, Update and Delete all hand this entity and a DBCmdType to
        /// DBTableHelper.ExecuteDBCommand; the command itself is built by the helper from what the
        /// entity carries.
        /// </summary>
        public override void Insert(DBOperateBase dbOptBase)
        {
            var dbOpt = new DBTableHelper<PingBiao_Parameter>(dbOptBase);
            dbOpt.ExecuteDBCommand(this, DBCmdType.Insert);
        }
        /// <summary>
        /// Same path as Insert, differing only in DBCmdType.Update.
        /// </summary>
        public override void Update(DBOperateBase dbOptBase)
        {
            var dbOpt = new DBTableHelper<PingBiao_Parameter>(dbOptBase);
            dbOpt.ExecuteDBCommand(this, DBCmdType.Update);
        }
        /// <summary>
        /// Same path as Insert, differing only in DBCmdType.Delete.
        /// </summary>
        public override void Delete(DBOperateBase dbOptBase)
        {
            var dbOpt = new DBTableHelper<PingBiao_Parameter>(dbOptBase);
            dbOpt.ExecuteDBCommand(this, DBCmdType.Delete);;
        }


        /// <summary>
        /// 查询表pingbiao_parameter中的某一行数据
        /// </summary>
        /// <param name="dbOptBase">基于什么样的数据库OperateBase（SQLServer,SQLite,Oracle）条件，如果数据库操作类型为SQLite传入null值</param>
        /// <param name="sSqlWhere">加入查询条件，如 WHERE 1=1 OR c.conDate>=:conDate AND c.conDate<=:conDate2，特别注意：写硬编码的时候，请注意SQL注入问题</param>
        /// <param name="p_lstCmdParameter">SQL语句中的参数，如果直接将用户输入拼入SQL语句，会发生SQL注入问题</param>
        /// <returns></returns>
        public static PingBiao_Parameter QueryOne(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            // A single entity is created up front; it both builds the SQL and receives the row,
            // because the callback fills this same instance in place.
            PingBiao_Parameter entity = new PingBiao_Parameter();
            var dbOpt = new DBTableHelper<PingBiao_Parameter>(dbOptBase);
            // The caller's WHERE text and parameters go through InitEntitySqlCmd to produce the
            // statement, and the same parameter array is passed again so the helper can bind it.
            return dbOpt.QueryTableEntity(dataReader =>
            {
                return (PingBiao_Parameter)entity.FillEntity(dataReader);
            }, entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }

        /// <summary>
        /// 查询表pingbiao_parameter中的数据
        /// </summary>
        /// <param name="dbOptBase">基于什么样的数据库OperateBase（SQLServer,SQLite,Oracle）条件，如果数据库操作类型为SQLite传入null值</param>
        /// <param name="sSqlWhere">加入查询条件，如 WHERE 1=1 OR c.conDate>=:conDate AND c.conDate<=:conDate2，特别注意：写硬编码的时候，请注意SQL注入问题</param>
        /// <param name="p_lstCmdParameter">SQL语句中的参数，如果直接将用户输入拼入SQL语句，会发生SQL注入问题</param>
        /// <returns></returns>
        public static List<PingBiao_Parameter> QueryList(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            // This instance is used only to call InitEntitySqlCmd; it is never filled or returned.
            PingBiao_Parameter entity = new PingBiao_Parameter();
            var dbOpt = new DBTableHelper<PingBiao_Parameter>(dbOptBase);
            // The first lambda is a factory that the helper passes back to the row callback as
            // sender.
            return dbOpt.QueryTableLstEntity(()
                        => new PingBiao_Parameter()
                , (sender, dataReader) =>
                {
                    // Calling sender() builds a new PingBiao_Parameter for each row. Filling one
                    // shared object instead would make every list element the same reference,
                    // holding only the last row's values.
                    return (PingBiao_Parameter)sender().FillEntity(dataReader);
                }, entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }

        #region private methods
        /// <summary>
        /// Method-group target for Select, so the row read there lands in the entity Select was
        /// called on.
        /// </summary>
        private PingBiao_Parameter ReaderHandle(IDataReader dataReader)
        {
            return (PingBiao_Parameter)FillEntity(dataReader);
        }
        #endregion
        #endregion
    }
}
