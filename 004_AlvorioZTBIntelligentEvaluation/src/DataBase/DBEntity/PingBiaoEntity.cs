using System.Collections.Generic;
using System.Data;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using Alvorio.ZTBIntelligentEvaluation.Entity;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    /// <summary>
    /// 导入用数据表实体的共用部分：表名即类名，字段经 Record 记录后由 Insert、Update 写入；
    /// 查询时各列的值放在 Values 中（按列名）
    /// </summary>
    public abstract class PingBiaoEntity<T> : BaseDBEntity where T : PingBiaoEntity<T>, new()
    {
        public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();

        protected override string GetTableFields()
        {
            return "*";
        }

        public override IBaseDBEntity FillEntity(IDataReader dataReader)
        {
            for (int i = 0; i < dataReader.FieldCount; i++)
            {
                Values[dataReader.GetName(i)] = dataReader.GetValue(i);
            }
            _rowGuid = dataReader["ROWGUID"].ToString();
            _IsInit = true;
            return this;
        }

        public override void Select(DBOperateBase dbOptBase)
        {
            new DBTableHelper<T>(dbOptBase).QueryTableEntity(reader => (T)FillEntity(reader), GetSelectSqlCommand());
        }

        public override void Insert(DBOperateBase dbOptBase)
        {
            new DBTableHelper<T>(dbOptBase).ExecuteDBCommand((T)this, DBCmdType.Insert);
        }

        public override void Update(DBOperateBase dbOptBase)
        {
            new DBTableHelper<T>(dbOptBase).ExecuteDBCommand((T)this, DBCmdType.Update);
        }

        public override void Delete(DBOperateBase dbOptBase)
        {
            new DBTableHelper<T>(dbOptBase).ExecuteDBCommand((T)this, DBCmdType.Delete);
        }

        public static List<T> QueryList(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            return new DBTableHelper<T>(dbOptBase).QueryTableLstEntity(() => new T(), (create, reader) => (T)create().FillEntity(reader), new T().InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }
    }
}
