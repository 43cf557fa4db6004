using System.Data;

namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
    /// <summary>
    /// 数据库命令参数（字段名、类型、值）；Name、ParameterName 同指 FieldName，DataType 同指 DbType
    /// </summary>
    public class DBCmdParameter
    {
        public DBCmdParameter()
        {
            DbType = DbType.String;
        }

        public DBCmdParameter(string fieldName, object value)
            : this()
        {
            FieldName = fieldName;
            Value = value;
        }

        public string FieldName { get; set; }

        public DbType DbType { get; set; }

        public object Value { get; set; }

        public string Name
        {
            get { return FieldName; }
            set { FieldName = value; }
        }

        public string ParameterName
        {
            get { return FieldName; }
            set { FieldName = value; }
        }

        public DbType DataType
        {
            get { return DbType; }
            set { DbType = value; }
        }
    }
}
