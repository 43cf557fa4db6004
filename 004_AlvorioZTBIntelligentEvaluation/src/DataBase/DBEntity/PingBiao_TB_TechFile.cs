/*
 * Holds one database row as an entity built on BaseDBEntity, with a typed property for each
 * column. Each setter passes the column name, DbType and value to Record before storing the value
 * in its backing field. FillEntity copies a data reader row straight into the backing fields.
 * Select, Insert, Update and Delete each hand this instance to a new DBTableHelper, while the
 * static QueryOne and QueryList build their SQL from a where-clause and parameters through
 * InitEntitySqlCmd.
 */
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System.Data;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    /// <summary>
    /// Two groups of properties share one class: the fields used for import, and the per-file
    /// columns loaded by FillEntity.
    /// </summary>
    public class PingBiao_TB_TechFile : BaseDBEntity
    {
        // 投标技术文件导入（ZTBFileImport.TechFile）所用的字段；Guid、Org、DWGuid 即 RowGuid、DanWeiName、DanWeiGuid
        private string _type, _tenderRoot, _code, _path, _status, _createType;
        public string Guid { get { return RowGuid; } set { RowGuid = value; } }
        /// <summary>
        /// Writing Org goes through the DanWeiName setter, so it records the same "DanWeiName"
        /// column; setting both keeps only the value written last.
        /// </summary>
        public string Org { get { return DanWeiName; } set { DanWeiName = value; } }
        public string DWGuid { get { return DanWeiGuid; } set { DanWeiGuid = value; } }
        /// <summary>
        /// These six columns are recorded when set, but FillEntity never reads them, so after a
        /// load they keep whatever value the instance already had, null on a fresh one.
        /// </summary>
        public string Type { get { return _type; } set { Record("Type", DbType.String, value); _type = value; } }
        public string TenderRoot { get { return _tenderRoot; } set { Record("TenderRoot", DbType.String, value); _tenderRoot = value; } }
        public string Code { get { return _code; } set { Record("Code", DbType.String, value); _code = value; } }
        public string Path { get { return _path; } set { Record("Path", DbType.String, value); _path = value; } }
        public string Status { get { return _status; } set { Record("Status", DbType.String, value); _status = value; } }
        public string CreateType { get { return _createType; } set { Record("CreateType", DbType.String, value); _createType = value; } }

        private string _biaoDuanGuid;
        private string _danWeiGuid;
        private string _danWeiName;
        private string _fileCatalog;
        private string _fileGuid;
        private string _fileName;
        private int _fileType;
        private string _fileSignature;
        private string _pbSignatureKey;
        private string _pFCSID;
        private string _nType;
        private string _fileHash;
        private string _filePath;
        private int _nodePage;

        public string BiaoDuanGuid { get { return _biaoDuanGuid; } set { Record("BiaoDuanGuid", DbType.String, value); _biaoDuanGuid = value; } }
        public string DanWeiGuid { get { return _danWeiGuid; } set { Record("DanWeiGuid", DbType.String, value); _danWeiGuid = value; } }
        public string DanWeiName { get { return _danWeiName; } set { Record("DanWeiName", DbType.String, value); _danWeiName = value; } }
        public string FileCatalog { get { return _fileCatalog; } set { Record("FileCatalog", DbType.String, value); _fileCatalog = value; } }
        public string FileGuid { get { return _fileGuid; } set { Record("FileGuid", DbType.String, value); _fileGuid = value; } }
        public string FileName { get { return _fileName; } set { Record("FileName", DbType.String, value); _fileName = value; } }
        /// <summary>
        /// Recorded as DbType.Int32 instead of String, matching the int backing field that defaults
        /// to 0 until set or loaded.
        /// </summary>
        public int FileType { get { return _fileType; } set { Record("FileType", DbType.Int32, value); _fileType = value; } }
        public string FileSignature { get { return _fileSignature; } set { Record("FileSignature", DbType.String, value); _fileSignature = value; } }
        public string PbSignatureKey { get { return _pbSignatureKey; } set { Record("PbSignatureKey", DbType.String, value); _pbSignatureKey = value; } }
        public string PFCSID { get { return _pFCSID; } set { Record("PFCSID", DbType.String, value); _pFCSID = value; } }
        public string nType { get { return _nType; } set { Record("nType", DbType.String, value); _nType = value; } }
        public string FileHash { get { return _fileHash; } set { Record("FileHash", DbType.String, value); _fileHash = value; } }
        public string FilePath { get { return _filePath; } set { Record("FilePath", DbType.String, value); _filePath = value; } }
        public int NodePage { get { return _nodePage; } set { Record("NodePage", DbType.Int32, value); _nodePage = value; } }

        /// <summary>
        /// Writes the backing fields directly instead of using the setters, so a loaded row does
        /// not call Record and adds no command parameters.
        /// </summary>
        public override IBaseDBEntity FillEntity(IDataReader dataReader)
        {
            // A SQL NULL comes back as DBNull.Value, not null, so this test still passes and
            // ToString stores an empty string.
            if (dataReader["RowGuid"] != null)
            {
                _rowGuid = dataReader["RowGuid"].ToString();
            }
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
            if (dataReader["FileCatalog"] != null)
            {
                _fileCatalog = dataReader["FileCatalog"].ToString();
            }
            if (dataReader["FileGuid"] != null)
            {
                _fileGuid = dataReader["FileGuid"].ToString();
            }
            if (dataReader["FileName"] != null)
            {
                _fileName = dataReader["FileName"].ToString();
            }
            if (dataReader["FileType"] != null)
            {
                // The value is read as text through GetDataReaderValue with "0" as the default and
                // then parsed, so "12" becomes 12, while text that is not an integer makes
                // int.Parse throw.
                _fileType = int.Parse(CommonFunctions.GetDataReaderValue(dataReader, "FileType", "0"));
            }
            if (dataReader["FileSignature"] != null)
            {
                _fileSignature = dataReader["FileSignature"].ToString();
            }
            if (dataReader["PbSignatureKey"] != null)
            {
                _pbSignatureKey = dataReader["PbSignatureKey"].ToString();
            }
            if (dataReader["PFCSID"] != null)
            {
                _pFCSID = dataReader["PFCSID"].ToString();
            }
            if (dataReader["nType"] != null)
            {
                _nType = dataReader["nType"].ToString();
            }
            if (dataReader["FileHash"] != null)
            {
                _fileHash = dataReader["FileHash"].ToString();
            }
            if (dataReader["FilePath"] != null)
            {
                _filePath = dataReader["FilePath"].ToString();
            }
            if (dataReader["NodePage"] != null)
            {
                // Same text-then-parse path as FileType, with the same "0" default.
                _nodePage = int.Parse(CommonFunctions.GetDataReaderValue(dataReader, "NodePage", "0"));
            }
            // Set only after every column has been copied, so an exception partway through the
            // reads leaves the flag unchanged.
            _IsInit = true;
            // Returns the same instance, which is why callers can cast the result back to this
            // type.
            return this;
        }
        protected override string GetTableFields()
        {
            // "*" selects every column, including the six import fields that FillEntity skips.
            return "*";
        }
        public override void Select(DBOperateBase dbOptBase)
        {
            DBTableHelper<PingBiao_TB_TechFile> dbHelper = new DBTableHelper<PingBiao_TB_TechFile>(dbOptBase);
            // Passes an empty SQL string and the parameter recorded under "RowGuid"; the helper's
            // return value is discarded because ReadEntity fills this instance itself.
            dbHelper.QueryTableEntity(dataReader => ReadEntity(dataReader), "", dicDataCmdParameter["RowGuid"]);
        }
        private PingBiao_TB_TechFile ReadEntity(IDataReader dataReader)
        {
            // The cast cannot yield null here, since FillEntity returns this object, whose type is
            // this class.
            return FillEntity(dataReader) as PingBiao_TB_TechFile;
        }
        public override void Insert(DBOperateBase dbOptBase)
        {
            DBTableHelper<PingBiao_TB_TechFile> dbHelper = new DBTableHelper<PingBiao_TB_TechFile>(dbOptBase);
            // Insert, Update and Delete differ only in the DBCmdType they pass; each gives the
            // helper this instance to build the command from.
            dbHelper.ExecuteDBCommand(this, DBCmdType.Insert);
        }
        public override void Update(DBOperateBase dbOptBase)
        {
            DBTableHelper<PingBiao_TB_TechFile> dbHelper = new DBTableHelper<PingBiao_TB_TechFile>(dbOptBase);
            dbHelper.ExecuteDBCommand(this, DBCmdType.Update);
        }
        public override void Delete(DBOperateBase dbOptBase)
        {
            DBTableHelper<PingBiao_TB_TechFile> dbHelper = new DBTableHelper<PingBiao_TB_TechFile>(dbOptBase);
            dbHelper.ExecuteDBCommand(this, DBCmdType.Delete);
        }
        public static PingBiao_TB_TechFile QueryOne(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            // A single new instance both builds the SQL through InitEntitySqlCmd and receives the
            // row in the reader callback, so the object returned is that same instance once it has
            // been filled.
            PingBiao_TB_TechFile entity = new PingBiao_TB_TechFile();
            return new DBTableHelper<PingBiao_TB_TechFile>(dbOptBase)
                .QueryTableEntity(dataReader => entity.FillEntity(dataReader) as PingBiao_TB_TechFile, entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }
        public static System.Collections.Generic.List<PingBiao_TB_TechFile> QueryList(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            PingBiao_TB_TechFile entity = new PingBiao_TB_TechFile();
            // The factory lambda is called through senda for each row, so every list element is a
            // separate instance; the entity created above is used only to build the SQL.
            return new DBTableHelper<PingBiao_TB_TechFile>(dbOptBase)
                .QueryTableLstEntity(() => new PingBiao_TB_TechFile(), (senda, dataReader) => senda().FillEntity(dataReader) as PingBiao_TB_TechFile, entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }
    }
}
