/*
 * Maps one tender technical-file row to an entity whose setters record column name, DbType and
 * value through the base Record before storing the backing field. Insert, Update and Delete hand
 * the entity with those recorded values to DBTableHelper.ExecuteDBCommand. Reading goes the other
 * way: InitEntitySqlCmd builds the select, and FillEntity writes rows straight into backing
 * fields, so loaded values are not recorded. Select fills this instance, QueryOne a single shared
 * instance and QueryList a new instance per row.
 */
namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    using Alvorio.ZTBIntelligentEvaluation.Entity;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class PingBiao_ZB_TechFile : BaseDBEntity
    {
        // 招标技术文件目录导入（ZTBFileImport.BeginImportZB）所用的字段；Poid、BiaoDuanInfo_Guid 即 RowGuid、BiaoDuanGuid
        public static class DBFieldName
        {
            public const string ZbFileZip = "ZbFileZip";
        }

        /// <summary>
        /// Backing fields for the catalog and upload properties; FillEntity does not load them and
        /// GetTableFields does not select them, so after a query they keep their defaults.
        /// </summary>
        private string _firstZbCatalogName, _zbCatalogName, _zbContentName, _zbLeaf, _zbFile, _fileType;
        private int _sortNo;
        private long _fileSize;
        private DateTime _pubUploadTime;

        /// <summary>
        /// Aliases: setting Poid sets RowGuid, and setting BiaoDuanInfo_Guid goes through
        /// BiaoDuanGuid, so it records BIAODUAN_GUID.
        /// </summary>
        public string Poid { get { return RowGuid; } set { RowGuid = value; } }
        public string BiaoDuanInfo_Guid { get { return BiaoDuanGuid; } set { BiaoDuanGuid = value; } }
        public string FirstZbCatalogName { get { return _firstZbCatalogName; } set { Record("FirstZbCatalogName", DbType.String, value); _firstZbCatalogName = value; } }
        public string ZbCatalogName { get { return _zbCatalogName; } set { Record("ZbCatalogName", DbType.String, value); _zbCatalogName = value; } }
        public string ZbContentName { get { return _zbContentName; } set { Record("ZbContentName", DbType.String, value); _zbContentName = value; } }
        public int SortNo { get { return _sortNo; } set { Record("SortNo", DbType.Int32, value); _sortNo = value; } }
        public string ZbLeaf { get { return _zbLeaf; } set { Record("ZbLeaf", DbType.String, value); _zbLeaf = value; } }
        public string ZbFile { get { return _zbFile; } set { Record("ZbFile", DbType.String, value); _zbFile = value; } }
        public string FileType { get { return _fileType; } set { Record("FileType", DbType.String, value); _fileType = value; } }
        public long FileSize { get { return _fileSize; } set { Record("FileSize", DbType.Int64, value); _fileSize = value; } }
        public DateTime PubUploadTime { get { return _pubUploadTime; } set { Record("PubUploadTime", DbType.DateTime, value); _pubUploadTime = value; } }

        /// <summary>
        /// 记录二进制列的值（由 UpateBlobColumnValue 写入）
        /// </summary>
        public void SetBytes(string fieldName, byte[] value)
        {
            // No backing field is kept, so the bytes exist only in what Record stored for the next
            // command.
            Record(fieldName, DbType.Binary, value);
        }

        /// <summary>
        /// Backing fields for the six columns that FillEntity reads and GetTableFields selects.
        /// </summary>
        private string _biaoDuanGuid;
        private string _fileCatalog;
        private string _fileName;
        private string _tenderLx;
        private string _nType;
        private string _filePath;

        public string BiaoDuanGuid
        {
            get
            {
                return this._biaoDuanGuid;
            }
            set
            {
                // Select takes its parameter from the entry recorded here, so BiaoDuanGuid must be
                // set before Select is called.
                this.Record("BIAODUAN_GUID", DbType.String, value);
                this._biaoDuanGuid = value;
            }
        }

        public string FileCatalog
        {
            get
            {
                return this._fileCatalog;
            }
            set
            {
                this.Record("FILE_CATALOG", DbType.String, value);
                this._fileCatalog = value;
            }
        }

        public string FileName
        {
            get
            {
                return this._fileName;
            }
            set
            {
                this.Record("FILE_NAME", DbType.String, value);
                this._fileName = value;
            }
        }

        public string TenderLx
        {
            get
            {
                return this._tenderLx;
            }
            set
            {
                this.Record("TENDER_LX", DbType.String, value);
                this._tenderLx = value;
            }
        }

        public string nType
        {
            get
            {
                return this._nType;
            }
            set
            {
                this.Record("nType", DbType.String, value);
                this._nType = value;
            }
        }

        public string FilePath
        {
            get
            {
                return this._filePath;
            }
            set
            {
                this.Record("FILE_PATH", DbType.String, value);
                this._filePath = value;
            }
        }

        public override IBaseDBEntity FillEntity(IDataReader dataReader)
        {
            // Fields are assigned directly instead of through the setters, so reading a row adds
            // nothing to the recorded values.
            this._rowGuid = dataReader["rowguid"].ToString();
            // A NULL column comes back as DBNull rather than null, passes this check and is stored
            // as an empty string.
            if (dataReader["BIAODUAN_GUID"] != null)
            {
                this._biaoDuanGuid = dataReader["BIAODUAN_GUID"].ToString();
            }
            if (dataReader["FILE_CATALOG"] != null)
            {
                this._fileCatalog = dataReader["FILE_CATALOG"].ToString();
            }
            if (dataReader["FILE_NAME"] != null)
            {
                this._fileName = dataReader["FILE_NAME"].ToString();
            }
            if (dataReader["TENDER_LX"] != null)
            {
                this._tenderLx = dataReader["TENDER_LX"].ToString();
            }
            if (dataReader["nType"] != null)
            {
                this._nType = dataReader["nType"].ToString();
            }
            if (dataReader["FILE_PATH"] != null)
            {
                this._filePath = dataReader["FILE_PATH"].ToString();
            }
            // Set only after all columns are read, so an exception on an earlier column leaves the
            // flag as it was.
            this._IsInit = true;
            return this;
        }

        protected override string GetTableFields()
        {
            // Column list used to build the select (with rowguid, which FillEntity reads); its
            // casing differs from the "BIAODUAN_GUID" key recorded by the setter.
            return "rowguid,BiaoDuan_GUID,FILE_CATALOG,FILE_NAME,TENDER_LX,nType,FILE_PATH";
        }

        public override void Select(DBOperateBase dbOptBase)
        {
            // Filters by the recorded BIAODUAN_GUID parameter and reads the result into this
            // instance through ReadEntity, replacing its loaded fields.
            new DBTableHelper<PingBiao_ZB_TechFile>(dbOptBase).QueryTableEntity(new DBTableHelper<PingBiao_ZB_TechFile>.DBReaderEntityHandle(this.ReadEntity), this.InitEntitySqlCmd("", dicDataCmdParameter["BIAODUAN_GUID"]), new DBCmdParameter[] { dicDataCmdParameter["BIAODUAN_GUID"] });
        }

        public override void Insert(DBOperateBase dbOptBase)
        {
            // Sends the entity itself, so the command uses whatever values its setters recorded.
            new DBTableHelper<PingBiao_ZB_TechFile>(dbOptBase).ExecuteDBCommand(this, Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace.DBCmdType.Insert);
        }

        public override void Update(DBOperateBase dbOptBase)
        {
            // Update and Delete go through the same helper; only the command type differs.
            new DBTableHelper<PingBiao_ZB_TechFile>(dbOptBase).ExecuteDBCommand(this, Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace.DBCmdType.Update);
        }

        public override void Delete(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_ZB_TechFile>(dbOptBase).ExecuteDBCommand(this, Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace.DBCmdType.Delete);
        }

        public static PingBiao_ZB_TechFile QueryOne(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            PingBiao_ZB_TechFile entity = new PingBiao_ZB_TechFile();
            // One instance is created and every row the helper reads is filled into it; sSqlWhere
            // and the parameters go both into the SQL text and to the command.
            return new DBTableHelper<PingBiao_ZB_TechFile>(dbOptBase).QueryTableEntity(new DBTableHelper<PingBiao_ZB_TechFile>.DBReaderEntityHandle(dataReader => (PingBiao_ZB_TechFile)entity.FillEntity(dataReader)), entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }

        public static List<PingBiao_ZB_TechFile> QueryList(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            PingBiao_ZB_TechFile entity = new PingBiao_ZB_TechFile();
            // The handler calls the factory for a new entity per row so list items do not share
            // fields; the outer entity only builds the SQL text.
            return new DBTableHelper<PingBiao_ZB_TechFile>(dbOptBase).QueryTableLstEntity(new DBTableHelper<PingBiao_ZB_TechFile>.CreateEntityHandle(() => new PingBiao_ZB_TechFile()), new DBTableHelper<PingBiao_ZB_TechFile>.DBReaderListEntityHandle((sender, dataReader) => (PingBiao_ZB_TechFile)sender().FillEntity(dataReader)), entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }

        private PingBiao_ZB_TechFile ReadEntity(IDataReader dataReader)
        {
            // Casts the base FillEntity result back, which is this same instance.
            return (PingBiao_ZB_TechFile)this.FillEntity(dataReader);
        }
    }
}
