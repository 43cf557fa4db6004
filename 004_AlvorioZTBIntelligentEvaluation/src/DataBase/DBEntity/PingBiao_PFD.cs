/*
 * Maps one database row of 23 named columns to an object and back. Each property setter hands its
 * column name, DbType and new value to the base class's Record before storing it, while FillEntity
 * copies a data-reader row straight into the backing fields. Select fills the current instance
 * using the dicDataCmdParameter entry keyed "PFDGuid", whereas QueryOne and QueryList build their
 * own query text from a WHERE fragment and parameters. Insert, Update and Delete pass the entity
 * itself to DBTableHelper<PingBiao_PFD> with the matching DBCmdType. None of these methods reads
 * or writes ReviewList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using Alvorio.ZTBIntelligentEvaluation.Entity;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    /// <summary>
    /// 评标细则表实体类
    /// </summary>
    public class PingBiao_PFD : BaseDBEntity
    {
        /// <summary>评标指标项（导入普标表时随评分点读入）</summary>
        public List<PingBiao_Review> ReviewList { get; set; } = new List<PingBiao_Review>();

        #region 字段
        /// <summary>
        /// 评分点GUID
        /// </summary>
        private string _pFDGuid;
        /// <summary>
        /// 标书类型1是清标2是技术标文件，3是履约风险
        /// </summary>
        private int _pFDType;
        /// <summary>
        /// 标段GUID
        /// </summary>
        private string _biaoDuanGuid;
        /// <summary>
        /// 序号
        /// </summary>
        private string _xH;
        /// <summary>
        /// 评分点名称
        /// </summary>
        private string _pFDName;
        /// <summary>
        /// 是否厂家自己确定1是，0否
        /// </summary>
        private int _isZJF;
        /// <summary>
        /// 是否自动计算分值1是自动，0是手录
        /// </summary>
        private int _autoCalc;
        /// <summary>
        /// 跳过上限
        /// </summary>
        private decimal _d1Min;
        /// <summary>
        /// 跳过下限
        /// </summary>
        private decimal _d1Max;
        /// <summary>
        /// 报价公式取F27的值
        /// </summary>
        private string _bidFormula;
        /// <summary>
        /// 报价参数取行的价格
        /// </summary>
        private string _bidFormulaParams;
        /// <summary>
        /// 得分对应的公式
        /// </summary>
        private string _formulaKouFen;
        /// <summary>
        /// 需要的参数
        /// </summary>
        private string _formulaKouFenParams;
        /// <summary>
        /// 除数公式
        /// </summary>
        private string _zongHeUnitPriceFormula;
        /// <summary>
        /// 除数公式的参数
        /// </summary>
        private string _zongHeUnitPrice_Params;
        /// <summary>
        /// 是否是必须通过
        /// </summary>
        private int _isMustPass;
        /// <summary>
        /// 评分点备注
        /// </summary>
        private string _pFDReMark;
        /// <summary>
        /// 经济标评委分分值
        /// </summary>
        private string _economicPWS;
        /// <summary>
        /// 技术标评委分分类
        /// </summary>
        private int _pWS;
        /// <summary>
        /// 评分方法
        /// </summary>
        private string _pingFenMethod;
        /// <summary>
        /// 评分点脑图
        /// </summary>
        private string _pFDMapUrl;
        /// <summary>
        /// 评分点档次
        /// </summary>
        private string _pFDDangCi;

        #endregion

        #region 属性

        /// <summary>
        /// 评分点GUID
        /// </summary>
        public string PFDGuid
        {
            // The getter returns the backing field as is, so on an entity that was neither set nor
            // loaded a string property gives null and a numeric one gives 0.
            get { return _pFDGuid; }
            set
            {
                // Record is called before the field changes and receives the column name, DbType
                // and incoming value. The name string must match the column name used in
                // GetTableFields and FillEntity. The same record-then-assign pattern repeats in
                // every property below.
                Record("PFDGuid", DbType.String, value);
                _pFDGuid = value;
            }
        }

        /// <summary>
        /// 标书类型1是清标2是技术标文件，3是履约风险
        /// </summary>
        public int PFDType
        {
            get { return _pFDType; }
            set
            {
                // Any int is accepted here. Nothing in this class limits PFDType to the codes 1 to
                // 3 listed in the summary, so callers must pass a valid code themselves.
                Record("PFDType", DbType.Int32, value);
                _pFDType = value;
            }
        }

        /// <summary>
        /// 标段GUID
        /// </summary>
        public string BiaoDuanGuid
        {
            get { return _biaoDuanGuid; }
            set
            {
                Record("BiaoDuanGuid", DbType.String, value);
                _biaoDuanGuid = value;
            }
        }

        /// <summary>
        /// 序号
        /// </summary>
        public string XH
        {
            get { return _xH; }
            set
            {
                Record("XH", DbType.String, value);
                _xH = value;
            }
        }

        /// <summary>
        /// 评分点名称
        /// </summary>
        public string PFDName
        {
            get { return _pFDName; }
            set
            {
                Record("PFDName", DbType.String, value);
                _pFDName = value;
            }
        }

        /// <summary>
        /// 是否厂家自己确定1是，0否
        /// </summary>
        public int IsZJF
        {
            get { return _isZJF; }
            set
            {
                // IsZJF, AutoCalc and IsMustPass are int flags, not bool, and the summaries read
                // them as 1 or 0. The setter stores whatever int it gets, so passing 2 keeps 2.
                Record("IsZJF", DbType.Int32, value);
                _isZJF = value;
            }
        }

        /// <summary>
        /// 是否自动计算分值1是自动，0是手录
        /// </summary>
        public int AutoCalc
        {
            get { return _autoCalc; }
            set
            {
                Record("AutoCalc", DbType.Int32, value);
                _autoCalc = value;
            }
        }

        /// <summary>
        /// 跳过上限
        /// </summary>
        public decimal D1Min
        {
            get { return _d1Min; }
            set
            {
                // D1Min and D1Max are the only decimal properties and the only ones recorded with
                // DbType.Decimal. Each is set independently of the other.
                Record("D1Min", DbType.Decimal, value);
                _d1Min = value;
            }
        }

        /// <summary>
        /// 跳过下限
        /// </summary>
        public decimal D1Max
        {
            get { return _d1Max; }
            set
            {
                Record("D1Max", DbType.Decimal, value);
                _d1Max = value;
            }
        }

        /// <summary>
        /// 报价公式取F27的值
        /// </summary>
        public string BidFormula
        {
            get { return _bidFormula; }
            set
            {
                // Formula and parameter strings are recorded and stored verbatim. This class never
                // parses or evaluates BidFormula or any of the other formula texts.
                Record("BidFormula", DbType.String, value);
                _bidFormula = value;
            }
        }

        /// <summary>
        /// 报价参数取行的价格
        /// </summary>
        public string BidFormulaParams
        {
            get { return _bidFormulaParams; }
            set
            {
                Record("BidFormulaParams", DbType.String, value);
                _bidFormulaParams = value;
            }
        }

        /// <summary>
        /// 得分对应的公式
        /// </summary>
        public string FormulaKouFen
        {
            get { return _formulaKouFen; }
            set
            {
                Record("FormulaKouFen", DbType.String, value);
                _formulaKouFen = value;
            }
        }

        /// <summary>
        /// 需要的参数
        /// </summary>
        public string FormulaKouFenParams
        {
            get { return _formulaKouFenParams; }
            set
            {
                Record("FormulaKouFenParams", DbType.String, value);
                _formulaKouFenParams = value;
            }
        }

        /// <summary>
        /// 除数公式
        /// </summary>
        public string ZongHeUnitPriceFormula
        {
            get { return _zongHeUnitPriceFormula; }
            set
            {
                Record("ZongHeUnitPriceFormula", DbType.String, value);
                _zongHeUnitPriceFormula = value;
            }
        }

        /// <summary>
        /// 除数公式的参数
        /// </summary>
        public string ZongHeUnitPrice_Params
        {
            get { return _zongHeUnitPrice_Params; }
            set
            {
                Record("ZongHeUnitPrice_Params", DbType.String, value);
                _zongHeUnitPrice_Params = value;
            }
        }

        /// <summary>
        /// 是否是必须通过
        /// </summary>
        public int IsMustPass
        {
            get { return _isMustPass; }
            set
            {
                Record("IsMustPass", DbType.Int32, value);
                _isMustPass = value;
            }
        }

        /// <summary>
        /// 评分点备注
        /// </summary>
        public string PFDReMark
        {
            get { return _pFDReMark; }
            set
            {
                Record("PFDReMark", DbType.String, value);
                _pFDReMark = value;
            }
        }

        /// <summary>
        /// 经济标评委分分值
        /// </summary>
        public string EconomicPWS
        {
            get { return _economicPWS; }
            set
            {
                Record("EconomicPWS", DbType.String, value);
                _economicPWS = value;
            }
        }

        /// <summary>
        /// 技术标评委分分类
        /// </summary>
        public int PWS
        {
            get { return _pWS; }
            set
            {
                // PWS is an int while EconomicPWS above is a string, so the two are recorded with
                // different DbTypes.
                Record("PWS", DbType.Int32, value);
                _pWS = value;
            }
        }

        /// <summary>
        /// 评分方法
        /// </summary>
        public string PingFenMethod
        {
            get { return _pingFenMethod; }
            set
            {
                Record("PingFenMethod", DbType.String, value);
                _pingFenMethod = value;
            }
        }

        /// <summary>
        /// 评分点脑图
        /// </summary>
        public string PFDMapUrl
        {
            get { return _pFDMapUrl; }
            set
            {
                Record("PFDMapUrl", DbType.String, value);
                _pFDMapUrl = value;
            }
        }

        /// <summary>
        /// 评分点档次
        /// </summary>
        public string PFDDangCi
        {
            get { return _pFDDangCi; }
            set
            {
                Record("PFDDangCi", DbType.String, value);
                _pFDDangCi = value;
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 实体构造方法
        /// </summary>
        /// <param name="dataReader">数据读取器</param>
        public override IBaseDBEntity FillEntity(IDataReader dataReader)
        {
            // RowGuid is read before the other columns; GetTableFields lists it first, as the other
            // entities do.
            _rowGuid = dataReader["RowGuid"].ToString();

            // Fields are assigned directly rather than through the properties, so loading a row
            // never calls Record. For text columns a database NULL arrives as DBNull.Value, whose
            // ToString() returns an empty string, so such a column loads as "" rather than null.
            if (dataReader["PFDGuid"] != null)
            {
                _pFDGuid = dataReader["PFDGuid"].ToString();
            }
            // Numeric columns are skipped when NULL, leaving the field at its previous value: 0 on
            // a new entity, or whatever an earlier load set when the same instance is reused, as
            // Select does. Otherwise the value is turned into text by
            // CommonFunctions.GetDataReaderValue and parsed with int.Parse, which throws
            // FormatException on non-integer text: "3" gives 3, while "3.0" throws.
            if (dataReader["PFDType"] != DBNull.Value)
            {
                _pFDType = int.Parse(CommonFunctions.GetDataReaderValue(dataReader, "PFDType", "").ToString());
            }
            if (dataReader["BiaoDuanGuid"] != null)
            {
                _biaoDuanGuid = dataReader["BiaoDuanGuid"].ToString();
            }
            if (dataReader["XH"] != null)
            {
                _xH = dataReader["XH"].ToString();
            }
            if (dataReader["PFDName"] != null)
            {
                _pFDName = dataReader["PFDName"].ToString();
            }
            if (dataReader["IsZJF"] != DBNull.Value)
            {
                _isZJF = int.Parse(CommonFunctions.GetDataReaderValue(dataReader, "IsZJF", "").ToString());
            }
            if (dataReader["AutoCalc"] != DBNull.Value)
            {
                _autoCalc = int.Parse(CommonFunctions.GetDataReaderValue(dataReader, "AutoCalc", "").ToString());
            }
            if (dataReader["D1Min"] != DBNull.Value)
            {
                // decimal.Parse uses the current culture, so "12.5" reads as 12.5 where '.' is the
                // decimal separator. Under a culture that uses ',' the same text would read
                // differently or throw.
                _d1Min = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "D1Min", "").ToString());
            }
            if (dataReader["D1Max"] != DBNull.Value)
            {
                _d1Max = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "D1Max", "").ToString());
            }
            if (dataReader["BidFormula"] != null)
            {
                _bidFormula = dataReader["BidFormula"].ToString();
            }
            if (dataReader["BidFormulaParams"] != null)
            {
                _bidFormulaParams = dataReader["BidFormulaParams"].ToString();
            }
            if (dataReader["FormulaKouFen"] != null)
            {
                _formulaKouFen = dataReader["FormulaKouFen"].ToString();
            }
            if (dataReader["FormulaKouFenParams"] != null)
            {
                _formulaKouFenParams = dataReader["FormulaKouFenParams"].ToString();
            }
            if (dataReader["ZongHeUnitPriceFormula"] != null)
            {
                _zongHeUnitPriceFormula = dataReader["ZongHeUnitPriceFormula"].ToString();
            }
            if (dataReader["ZongHeUnitPrice_Params"] != null)
            {
                _zongHeUnitPrice_Params = dataReader["ZongHeUnitPrice_Params"].ToString();
            }
            if (dataReader["IsMustPass"] != DBNull.Value)
            {
                _isMustPass = int.Parse(CommonFunctions.GetDataReaderValue(dataReader, "IsMustPass", "").ToString());
            }
            if (dataReader["PFDReMark"] != null)
            {
                _pFDReMark = dataReader["PFDReMark"].ToString();
            }
            if (dataReader["EconomicPWS"] != null)
            {
                _economicPWS = dataReader["EconomicPWS"].ToString();
            }
            if (dataReader["PWS"] != DBNull.Value)
            {
                _pWS = int.Parse(CommonFunctions.GetDataReaderValue(dataReader, "PWS", "").ToString());
            }
            if (dataReader["PingFenMethod"] != null)
            {
                _pingFenMethod = dataReader["PingFenMethod"].ToString();
            }
            if (dataReader["PFDMapUrl"] != null)
            {
                _pFDMapUrl = dataReader["PFDMapUrl"].ToString();
            }
            if (dataReader["PFDDangCi"] != null)
            {
                _pFDDangCi = dataReader["PFDDangCi"].ToString();
            }

            // _IsInit is set only after every column has been copied. An exception from any Parse
            // above leaves it unchanged and the entity partly filled.
            _IsInit = true;
            return this;
        }

        /// <summary>
        /// 获取表的字段
        /// </summary>
        /// <returns>表的字段</returns>
        protected override string GetTableFields()
        {
            // Lists the same 23 columns FillEntity reads, in the same order. Adding a property
            // means adding its name here and a matching read in FillEntity.
            return "RowGuid,PFDGuid,PFDType,BiaoDuanGuid,XH,PFDName,IsZJF,AutoCalc,D1Min,D1Max,BidFormula,BidFormulaParams,FormulaKouFen,FormulaKouFenParams,ZongHeUnitPriceFormula,ZongHeUnitPrice_Params,IsMustPass,PFDReMark,EconomicPWS,PWS,PingFenMethod,PFDMapUrl,PFDDangCi";
        }

        /// <summary>
        /// 查询实体
        /// </summary>
        /// <param name="dbOptBase">数据操作对象</param>
        public override void Select(DBOperateBase dbOptBase)
        {
            // Select loads into this instance, not a new one, because the callback calls
            // this.FillEntity. Fields the row does not overwrite, such as NULL numeric columns,
            // keep their current values.
            DBTableHelper<PingBiao_PFD> dbTableHelper = new DBTableHelper<PingBiao_PFD>(dbOptBase);
            // The SQL argument is an empty string, and the single parameter is the
            // dicDataCmdParameter entry keyed "PFDGuid", the same name the PFDGuid setter passes
            // to Record. The helper's return value is discarded since the result lands in this
            // object.
            dbTableHelper.QueryTableEntity(dataReader => (PingBiao_PFD)this.FillEntity(dataReader), "", dicDataCmdParameter["PFDGuid"]);
        }

        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="dbOptBase">数据操作对象</param>
        public override void Insert(DBOperateBase dbOptBase)
        {
            DBTableHelper<PingBiao_PFD> dbTableHelper = new DBTableHelper<PingBiao_PFD>(dbOptBase);
            // Insert, Update and Delete differ only in the DBCmdType passed. The helper receives
            // the whole entity and the command kind, and the statement itself is built by
            // DBTableHelper, not in this class.
            dbTableHelper.ExecuteDBCommand(this, DBCmdType.Insert);
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="dbOptBase">数据操作对象</param>
        public override void Update(DBOperateBase dbOptBase)
        {
            DBTableHelper<PingBiao_PFD> dbTableHelper = new DBTableHelper<PingBiao_PFD>(dbOptBase);
            dbTableHelper.ExecuteDBCommand(this, DBCmdType.Update);
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="dbOptBase">数据操作对象</param>
        public override void Delete(DBOperateBase dbOptBase)
        {
            DBTableHelper<PingBiao_PFD> dbTableHelper = new DBTableHelper<PingBiao_PFD>(dbOptBase);
            dbTableHelper.ExecuteDBCommand(this, DBCmdType.Delete);
        }

        /// <summary>
        /// 查询单个实体
        /// </summary>
        /// <param name="dbOptBase">数据操作对象</param>
        /// <param name="sSqlWhere">查询实体条件（例如：id = @id）</param>
        /// <param name="p_lstCmdParameter">数据库参数列表</param>
        /// <returns>PingBiao_PFD</returns>
        public static PingBiao_PFD QueryOne(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            // A fresh entity is used so values from earlier loads cannot appear in the result.
            // InitEntitySqlCmd turns the WHERE fragment, such as "PFDGuid = @PFDGuid" with one
            // matching DBCmdParameter, into the query text. The same parameters are passed both to
            // it and to the helper.
            PingBiao_PFD entity = new PingBiao_PFD();
            DBTableHelper<PingBiao_PFD> dbTableHelper = new DBTableHelper<PingBiao_PFD>(dbOptBase);
            return dbTableHelper.QueryTableEntity(dataReader => (PingBiao_PFD)entity.FillEntity(dataReader), entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }

        /// <summary>
        /// 查询实体
        /// </summary>
        /// <param name="dbOptBase">数据操作对象</param>
        /// <param name="sSqlWhere">查询实体条件（例如：id = @id）</param>
        /// <param name="p_lstCmdParameter">数据库参数列表</param>
        /// <returns>PingBiao_PFD泛型列表</returns>
        public static List<PingBiao_PFD> QueryList(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            // This entity only supplies InitEntitySqlCmd for building the query text; no row is
            // filled into it.
            PingBiao_PFD entity = new PingBiao_PFD();
            DBTableHelper<PingBiao_PFD> dbTableHelper = new DBTableHelper<PingBiao_PFD>(dbOptBase);
            // The fill callback calls the sender delegate it receives and fills whatever that
            // returns. When the helper hands in the factory as sender, each row gets its own new
            // PingBiao_PFD. This matters because FillEntity leaves fields untouched for NULL
            // numeric columns, so a shared instance would carry values from one row to the next.
            return dbTableHelper.QueryTableLstEntity(() => new PingBiao_PFD(), (sender, dataReader) => (PingBiao_PFD)sender().FillEntity(dataReader), entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }

        #endregion
    }
}
