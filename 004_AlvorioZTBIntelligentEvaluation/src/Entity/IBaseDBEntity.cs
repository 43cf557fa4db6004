using System.Collections.Generic;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;

namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
    /// <summary>
    /// 数据表实体接口
    /// </summary>
    public interface IBaseDBEntity
    {
        Dictionary<string, DBCmdParameter> DataCmdParameter { get; }

        string GetSqlCommand(DBCmdType p_cmdType);
    }
}
