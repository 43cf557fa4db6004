/*
 * Maps one row of the bid-section table to an entity that can load itself and run insert, select,
 * update and delete commands through DBTableHelper. Each property setter first calls Record with a
 * column name, DbType and value, then stores the backing field; Record's entries are the values
 * that, per the method docs, insert, update or delete use. FillEntity writes the backing fields
 * directly without calling Record, so loading a row records no columns. The static QueryOne and
 * QueryList methods pass a WHERE clause and parameters to InitEntitySqlCmd and hand the resulting
 * command to the helper. Each query method sets the fields through FillEntity.
 */
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System;
using System.Collections.Generic;
using System.Data;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    #region 标段表
    /// <summary>
    /// 表实体（表名：PingBiao_BiaoDuan）说明：标段表
    /// </summary>
    public class PingBiao_BiaoDuan : BaseDBEntity
    {
        // 招标文件导入（ZTBFileImport.cs）所用的名称：WBiaoDuanMC、WXiangMuMC、WZhaoBiaoDL 即 BiaoDuanName、ProjectName、ZhaoBiaoDL
        private string _xiangMuFZR, _xiangMuBH;
        /// <summary>
        /// The W-prefixed aliases forward to the main properties, so setting WBiaoDuanMC records
        /// BIAODUANNAME exactly as BiaoDuanName does, and both names read the same field.
        /// </summary>
        public string WBiaoDuanMC { get { return BiaoDuanName; } set { BiaoDuanName = value; } }
        public string WXiangMuMC { get { return ProjectName; } set { ProjectName = value; } }
        public string WZhaoBiaoDL { get { return ZhaoBiaoDL; } set { ZhaoBiaoDL = value; } }
        /// <summary>
        /// These two columns are named by string literals, not DBFieldConstant. FillEntity never
        /// reads them and GetTableFields does not list them, so a loaded entity leaves them null.
        /// </summary>
        public string WXiangMuFZR { get { return _xiangMuFZR; } set { Record("XiangMuFZR", DbType.String, value); _xiangMuFZR = value; } }
        public string WXiangMuBH { get { return _xiangMuBH; } set { Record("XiangMuBH", DbType.String, value); _xiangMuBH = value; } }

        #region 私有字段
        /// <summary>
        /// FillEntity writes these backing fields directly, so a loaded entity's Record entries
        /// stay as they were.
        /// </summary>
        private string _biaoDuanGuid;
        private string _biaoDuanName;
        private string _biaoDuanNo;
        private string _kaiBiaoDate;
        private string _jianSheDw;
        private string _zhaoBiaoDL;
        /// <summary>
        /// Backing field for ProjectName and its WXiangMuMC alias.
        /// </summary>
        private string _programName;
        #endregion

        #region 属性



        #region 标段唯一标识 BiaoDuanGuid
        /// <summary>
		/// 标段唯一标识
		/// </summary>
		public string BiaoDuanGuid
        {
            get { return _biaoDuanGuid; }
            set
            {
                // Record runs on every assignment, even when the value is unchanged. Setting a
                // property to null still passes null to Record; per the method docs, null
                // properties are then ignored.
                Record(DBFieldConstant.BIAODUANGUID, DbType.String, value);
                _biaoDuanGuid = value;
            }
        }
        #endregion

        #region 标段名称 BiaoDuanName
        /// <summary>
		/// 标段名称
		/// </summary>
		public string BiaoDuanName
        {
            get { return _biaoDuanName; }
            set
            {
                Record(DBFieldConstant.BIAODUANNAME, DbType.String, value);
                _biaoDuanName = value;
            }
        }
        #endregion

        #region 标段编号 BiaoDuanNo
        /// <summary>
		/// 标段编号
		/// </summary>
		public string BiaoDuanNo
        {
            get { return _biaoDuanNo; }
            set
            {
                Record(DBFieldConstant.BIAODUANNO, DbType.String, value);
                _biaoDuanNo = value;
            }
        }
        #endregion

        #region 开标日期 KaiBiaoDate
        /// <summary>
		/// 开标日期
		/// </summary>
		public string KaiBiaoDate
        {
            get { return _kaiBiaoDate; }
            set
            {
                Record(DBFieldConstant.KAIBIAODATE, DbType.String, value);
                _kaiBiaoDate = value;
            }
        }
        #endregion

        #region 建设单位 JianSheDw
        /// <summary>
		/// 建设单位
		/// </summary>
		public string JianSheDw
        {
            get { return _jianSheDw; }
            set
            {
                Record(DBFieldConstant.JIANSHEDW, DbType.String, value);
                _jianSheDw = value;
            }
        }
        #endregion

        #region 招标代理 ZhaoBiaoDL
        /// <summary>
		/// 招标代理
		/// </summary>
		public string ZhaoBiaoDL
        {
            get { return _zhaoBiaoDL; }
            set
            {
                Record(DBFieldConstant.ZHAOBIAODL, DbType.String, value);
                _zhaoBiaoDL = value;
            }
        }
        #endregion

        #region 项目名称 ProjectName
        /// <summary>
		/// 项目名称
		/// </summary>
		public string ProjectName
        {
            get { return _programName; }
            set
            {
                Record(DBFieldConstant.PROJECTNAME, DbType.String, value);
                _programName = value;
            }
        }
        #endregion



        #endregion

        #region 实体填充，从reader中
        /// <summary>
        /// 实体填充，从reader中
        /// </summary>
        /// <param name="dataReader">reader对象</param>
        public override IBaseDBEntity FillEntity(IDataReader dataReader)
        {
            // ROWGUID is read with no check, so a result set without that column fails here before
            // any other field is set; _rowGuid is inherited from the base entity.
            _rowGuid = dataReader[DBFieldConstant.ROWGUID].ToString();
            // An IDataReader indexer returns DBNull.Value, not null, for a SQL NULL, so this test
            // passes. DBNull's ToString gives an empty string, so a NULL BiaoDuanGuid column
            // leaves _biaoDuanGuid as "". The same holds for each column below.
            if (dataReader[DBFieldConstant.BIAODUANGUID] != null)
            {
                _biaoDuanGuid = dataReader[DBFieldConstant.BIAODUANGUID].ToString();
            }
            if (dataReader[DBFieldConstant.BIAODUANNAME] != null)
            {
                _biaoDuanName = dataReader[DBFieldConstant.BIAODUANNAME].ToString();
            }
            if (dataReader[DBFieldConstant.BIAODUANNO] != null)
            {
                _biaoDuanNo = dataReader[DBFieldConstant.BIAODUANNO].ToString();
            }
            if (dataReader[DBFieldConstant.KAIBIAODATE] != null)
            {
                _kaiBiaoDate = dataReader[DBFieldConstant.KAIBIAODATE].ToString();
            }
            if (dataReader[DBFieldConstant.JIANSHEDW] != null)
            {
                _jianSheDw = dataReader[DBFieldConstant.JIANSHEDW].ToString();
            }
            if (dataReader[DBFieldConstant.ZHAOBIAODL] != null)
            {
                _zhaoBiaoDL = dataReader[DBFieldConstant.ZHAOBIAODL].ToString();
            }
            if (dataReader[DBFieldConstant.PROJECTNAME] != null)
            {
                _programName = dataReader[DBFieldConstant.PROJECTNAME].ToString();
            }
            // Set only after all columns are copied, so _IsInit is true only once FillEntity has
            // run to the end.
            _IsInit = true;
            return this;
        }
        #endregion

        #region 获取数据转换对象
        /// <summary>
        /// 获取数据转换对象
        /// </summary>
        protected override string GetTableFields()
        {
            // 含 FillEntity 读取的各列；另有操作人、机构与时间列，本类无对应属性
            return "ROWGUID,BiaoDuanGuid,BiaoDuanNo,BiaoDuanName,KaiBiaoDate,JianSheDw,ZhaoBiaoDL,ProjectName,OperateUserGuid,OperateUserName,OperateOrgGuid,OperateOrgName,OperateTime";
        }
        #endregion

        #region 实体操作

        #region 添加
        /// <summary>
        /// 执行添加操作，更加实体进行（存在实体属性设置中的值都将作为插入；实体属性中的默认值int类型为int.MinValue;DataTime类型为Convert.ToDateTime("1900-01-01")；bool类型为false;其他为null的属性将忽略
        /// </summary>
        /// <param name="dbOptBase">数据库操作对象</param>
        public override void Insert(DBOperateBase dbOptBase)
        {
            // A new helper is built on each call around the caller's DBOperateBase. Insert, Update
            // and Delete all pass this entity so the helper can use its recorded values.
            DBTableHelper<PingBiao_BiaoDuan> thd = new DBTableHelper<PingBiao_BiaoDuan>(dbOptBase);
            thd.ExecuteDBCommand(this, DBCmdType.Insert);
        }
        #endregion

        #region 查询
        /// <summary>
        /// 执行查询操作，只获取一个实体
        /// </summary>
        /// <param name="dbOptBase">数据库操作对象</param>
        public override void Select(DBOperateBase dbOptBase)
        {
            DBTableHelper<PingBiao_BiaoDuan> thd = new DBTableHelper<PingBiao_BiaoDuan>(dbOptBase);
            // Passes an empty SQL string and the recorded ROWGUID entry, so that entry must
            // already be in dicDataCmdParameter. CreateEntity fills this same instance, so the
            // result appears in this object's fields.
            thd.QueryTableEntity(CreateEntity, string.Empty, dicDataCmdParameter[DBFieldConstant.ROWGUID]);
        }

        /// <summary>
        /// 用reader填充当前实体
        /// </summary>
        /// <param name="dataReader">reader对象</param>
        private PingBiao_BiaoDuan CreateEntity(IDataReader dataReader)
        {
            // FillEntity returns this, so the cast always succeeds and returns the current
            // instance.
            return (PingBiao_BiaoDuan)FillEntity(dataReader);
        }
        #endregion

        #region 修改
        /// <summary>
        /// 执行修改操作，更加实体进行（存在实体属性设置中的值都将作为修改；实体属性中的默认值int类型为int.MinValue;DataTime类型为Convert.ToDateTime("1900-01-01")；bool类型为false;其他为null的属性将忽略，根据主键RowGuid修改
        /// </summary>
        /// <param name="dbOptBase">数据库操作对象</param>
        public override void Update(DBOperateBase dbOptBase)
        {
            DBTableHelper<PingBiao_BiaoDuan> thd = new DBTableHelper<PingBiao_BiaoDuan>(dbOptBase);
            thd.ExecuteDBCommand(this, DBCmdType.Update);
        }
        #endregion

        #region 删除
        /// <summary>
        /// 执行删除操作，更加实体进行（存在实体属性设置中的值都将作为查询条件；实体属性中的默认值int类型为int.MinValue;DataTime类型为Convert.ToDateTime("1900-01-01")；bool类型为false;其他为null的属性将忽略）
        /// </summary>
        /// <param name="dbOptBase">数据库操作对象</param>
        public override void Delete(DBOperateBase dbOptBase)
        {
            DBTableHelper<PingBiao_BiaoDuan> thd = new DBTableHelper<PingBiao_BiaoDuan>(dbOptBase);
            thd.ExecuteDBCommand(this, DBCmdType.Delete);
        }
        #endregion

        #region 实体查询，静态方法
        /// <summary>
        /// 执行查询操作，只获取一个实体
        /// </summary>
        /// <param name="dbOptBase">数据库操作对象</param>
        /// <param name="p_lstCmdParameter">SQL参数（支持的格式：@参数名称:类型:大小，@参数名称:类型，@参数名称）</param>
        /// <returns>数据库表实体对象，查询不着时，对象里面的属性都是初始化值</returns>
        public static PingBiao_BiaoDuan QueryOne(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            // One instance is created before the query. The delegate fills and returns it, so if
            // no row matches, per the doc comment, its fields keep their initial values.
            PingBiao_BiaoDuan entity = new PingBiao_BiaoDuan();
            DBTableHelper<PingBiao_BiaoDuan> thd = new DBTableHelper<PingBiao_BiaoDuan>(dbOptBase);
            return thd.QueryTableEntity(delegate(IDataReader dataReader)
            {
                // The entity is captured by the anonymous method. If the helper calls it for more
                // than one row, each call overwrites the same object.
                return entity.FillEntity(dataReader) as PingBiao_BiaoDuan;
            }, entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }
        /// <summary>
        /// 执行查询操作，获取实体集合
        /// </summary>
        /// <param name="dbOptBase">数据库操作对象</param>
        /// <param name="p_lstCmdParameter">SQL参数（支持的格式：@参数名称:类型:大小，@参数名称:类型，@参数名称）</param>
        /// <returns>数据库表实体对象，查询不着时，对象里面的属性都是初始化值</returns>
        public static List<PingBiao_BiaoDuan> QueryList(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            // This instance is used only to build the SQL command; no row is written into it.
            PingBiao_BiaoDuan entity = new PingBiao_BiaoDuan();
            DBTableHelper<PingBiao_BiaoDuan> thd = new DBTableHelper<PingBiao_BiaoDuan>(dbOptBase);
            // The factory lambda makes a fresh entity, and the fill lambda calls sender() to get
            // one for the current row. Each row is then filled into its own object rather than
            // into entity, so list items do not share state.
            return thd.QueryTableLstEntity(() => { return new PingBiao_BiaoDuan(); }, (sender, dataReader) => { return sender().FillEntity(dataReader) as PingBiao_BiaoDuan; }, entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }
        #endregion

        #endregion
    }
    #endregion
}
