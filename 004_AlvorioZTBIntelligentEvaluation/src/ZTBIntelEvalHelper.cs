/*
 * Sets up a per-session evaluation workspace and hands out the database access object that the
 * other evaluation classes use. The constructor records the caller's user and machine details in
 * the ZTBIntelligentEvaluationGlobalCache singleton and picks a fresh section GUID and folder. It
 * writes a new database file there from the embedded db2 resource, creates a DBOperateBase from
 * the cache's connection string, builds the two model objects, and inserts one section row and one
 * bidder row. The later methods work against that same DBOperateBase, or against the section GUID
 * left in the cache.
 */
namespace Alvorio.ZTBIntelligentEvaluation
{
    using Alvorio.ZTBIntelligentEvaluation.Common;
    using Alvorio.ZTBIntelligentEvaluation.DataBase;
    using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
    using Alvorio.ZTBIntelligentEvaluation.Model;
    using Alvorio.ZTBIntelligentEvaluation.Properties;
    using System;
    using System.Data;
    using System.Data.Common;
    using System.IO;
    using System.Runtime.CompilerServices;

    public class ZTBIntelEvalHelper
    {
        /// <summary>
        /// Created once in the constructor; DBOptBase, DBOperate, DBOperator and GetDBOperateBase
        /// all return this same instance.
        /// </summary>
        protected readonly DBOperateBase _dbOptBase;
        protected readonly ZTBFileIntelEval zTBFileIntelEval;
        protected readonly TBPriceCalculation tBPriceCalculation;

        /// <summary>
        /// Every argument overwrites the global cache singleton, so a second helper replaces the
        /// first one's user, section GUID and paths for any code that reads the cache. The order of
        /// steps matters: RootDirPath must be set before DBSourceFilePath, and _dbOptBase must be
        /// assigned before the two models are built and the rows are inserted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ZTBIntelEvalHelper(string userGuid, string userName, string ipAddress, string ipAreaName, string osVersion, string softwareVersion, string mac, string areaCode, string appStartupPath)
        {
            ZTBIntelligentEvaluationGlobalCache.Instance.UserGuid = userGuid;
            ZTBIntelligentEvaluationGlobalCache.Instance.UserName = userName;
            ZTBIntelligentEvaluationGlobalCache.Instance.IPAddress = ipAddress;
            ZTBIntelligentEvaluationGlobalCache.Instance.IPAreaName = ipAreaName;
            ZTBIntelligentEvaluationGlobalCache.Instance.OSVersion = osVersion;
            ZTBIntelligentEvaluationGlobalCache.Instance.SoftwareVersion = softwareVersion;
            ZTBIntelligentEvaluationGlobalCache.Instance.Mac = mac;
            ZTBIntelligentEvaluationGlobalCache.Instance.AreaCode = areaCode;
            ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath = appStartupPath;
            // The user's cache folder, whose old subfolders ExecValuation clears.
            Directory.CreateDirectory(ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath + @"\cachefiles\" + ZTBIntelligentEvaluationGlobalCache.Instance.UserGuid);

            // Up to three tries for an unused folder. Each try makes a new GUID and a path such as
            // AppStartupPath\UserGuid\<guid>, and the first path that does not exist is created.
            // On the third try the path is used even if it already exists.
            int downNum = 3;
            for (int i = 1; i <= downNum; i++)
            {
                ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid = Guid.NewGuid().ToString();
                string rootDirPath = ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath + @"\" + ZTBIntelligentEvaluationGlobalCache.Instance.UserGuid + @"\" + ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid;
                ZTBIntelligentEvaluationGlobalCache.Instance.RootDirPath = rootDirPath;
                if (!Directory.Exists(rootDirPath) || i == downNum)
                {
                    Directory.CreateDirectory(ZTBIntelligentEvaluationGlobalCache.Instance.RootDirPath);
                    break;
                }
            }

            // Any file already at this path is deleted and replaced with the bytes of
            // Resources.db2, so each helper starts from the same database contents.
            ZTBIntelligentEvaluationGlobalCache.Instance.DBSourceFilePath = ZTBIntelligentEvaluationGlobalCache.Instance.RootDirPath + @"\ZtbEval_BeiAn.db";
            if (File.Exists(ZTBIntelligentEvaluationGlobalCache.Instance.DBSourceFilePath))
            {
                File.Delete(ZTBIntelligentEvaluationGlobalCache.Instance.DBSourceFilePath);
            }
            File.WriteAllBytes(ZTBIntelligentEvaluationGlobalCache.Instance.DBSourceFilePath, Resources.db2);

            // Built after DBSourceFilePath is set, using the connection string from the global
            // cache and the SQLite provider.
            _dbOptBase = new DBOperateBase(ZTBIntelligentEvaluationGlobalCache.Instance.GetConnectionString(), Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace.ProviderType.Sqlite);
            // The models receive this helper while its constructor is still running; _dbOptBase is
            // already assigned at this point.
            zTBFileIntelEval = new ZTBFileIntelEval(this);
            tBPriceCalculation = new TBPriceCalculation(this);

            PingBiao_BiaoDuan bd2 = new PingBiao_BiaoDuan();
            bd2.RowGuid = Guid.NewGuid().ToString();
            bd2.BiaoDuanGuid = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid;
            // The section name joins the user name and section GUID, so user name "U1" and GUID
            // "g" give "U1_g". KaiBiaoDate uses the local clock in yyyy-MM-dd HH:mm:ss format.
            bd2.BiaoDuanName = ZTBIntelligentEvaluationGlobalCache.Instance.UserName + "_" + ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid;
            bd2.KaiBiaoDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            bd2.Insert(_dbOptBase);

            PingBiao_KaiBiaoTouBiao bd = new PingBiao_KaiBiaoTouBiao();
            bd.RowGuid = Guid.NewGuid().ToString();
            bd.BiaoDuanGuid = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid;
            bd.DanWeiGuid = ZTBIntelligentEvaluationGlobalCache.Instance.UserGuid;
            bd.DanWeiName = ZTBIntelligentEvaluationGlobalCache.Instance.UserName;
            bd.UseToolName = ZTBIntelligentEvaluationGlobalCache.Instance.UserName;
            bd.Insert(_dbOptBase);
        }

        #region 属性
        public DBOperateBase DBOptBase
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _dbOptBase;
            }
        }

        // 导入代码以 DBOperate、DBOperator、GetDBOperateBase() 称呼同一个数据库访问对象
        public DBOperateBase DBOperate
        {
            get { return _dbOptBase; }
        }

        public DBOperateBase DBOperator
        {
            get { return _dbOptBase; }
        }

        public DBOperateBase GetDBOperateBase()
        {
            return _dbOptBase;
        }

        public ZTBFileIntelEval ZTBFileIntelEvalModel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return zTBFileIntelEval;
            }
        }

        public TBPriceCalculation TBPriceCalculationModel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return tBPriceCalculation;
            }
        }
        #endregion

        #region 数据操作
        /// <summary>
        /// 回到评标系统数据库：确认本次评标的数据库可以打开
        /// </summary>
        public void StartTransaction()
        {
            // Opens and then closes the connection, so an error opening the database reaches the
            // caller, and no connection is left open on success.
            _dbOptBase.OpenConn();
            _dbOptBase.CloseConn();
        }

        /// <summary>
        /// 插入一行实体数据
        /// </summary>
        public void InsertDataIntoTable(BaseDBEntity entity)
        {
            entity.Insert(_dbOptBase);
        }

        /// <summary>
        /// 按行 ROWGUID 写入实体已记录的二进制列
        /// </summary>
        public void UpateBlobColumnValue(BaseDBEntity entity, string fieldName)
        {
            // The table and column names are joined into the SQL text, while the value and the row
            // GUID go in as parameters. fieldName must already be a key in entity.DataCmdParameter
            // that holds the bytes to write.
            try
            {
                _dbOptBase.OpenConn();
                using (DbCommand cmd = _dbOptBase.Connection.CreateCommand())
                {
                    cmd.CommandText = "UPDATE " + entity.TableName + " SET " + fieldName + "=@blob WHERE ROWGUID=@rowGuid";
                    DbParameter blob = cmd.CreateParameter();
                    blob.ParameterName = "@blob";
                    blob.DbType = DbType.Binary;
                    blob.Value = entity.DataCmdParameter[fieldName].Value;
                    cmd.Parameters.Add(blob);
                    DbParameter rowGuid = cmd.CreateParameter();
                    rowGuid.ParameterName = "@rowGuid";
                    rowGuid.Value = entity.RowGuid;
                    cmd.Parameters.Add(rowGuid);
                    // If no row has this ROWGUID, the update changes nothing and raises no error
                    // here.
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                // Closes the connection even when the command throws, so the failure reaches the
                // caller only after cleanup.
                _dbOptBase.CloseConn();
            }
        }

        /// <summary>
        /// 本次评标的常量：ztb_guid 即标段 GUID
        /// </summary>
        public ConstStruct GetConstStruct()
        {
            // Reads the cache on each call, so the value follows whichever helper last set
            // BiaoDuanGuid.
            return new ConstStruct { ztb_guid = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid };
        }

        public struct ConstStruct
        {
            public string ztb_guid;
        }
        #endregion
    }
}
