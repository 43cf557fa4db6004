using Alvorio.ZTBIntelligentEvaluation.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase
{
    /// <summary>
    /// 客户端数据库：本次评标的 SQLite 数据库
    /// </summary>
    internal static class ClientDBFactory
    {
        public static Database GetClientDB()
        {
            return DatabaseFactory.CreateDatabase(ZTBIntelligentEvaluationGlobalCache.Instance.GetConnectionString(), "System.Data.SQLite");
        }
    }

    /// <summary>
    /// 当前招标标段信息：ID 即本次评标的标段 GUID
    /// </summary>
    internal static class ZBBiaoDuanInfo
    {
        public static string ID
        {
            get { return ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid; }
        }
    }
}
