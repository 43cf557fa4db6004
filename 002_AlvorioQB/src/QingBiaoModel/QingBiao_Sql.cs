using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// 清标检查Sql语句（旧版与新版），由 DQCheckSearchItemHelper 从配置文件读取
    /// </summary>
    public class QingBiao_Sql
    {
        /// <summary>旧版检查的Sql语句</summary>
        public QingBiao_CheckSql oldCheckSql { get; set; }

        /// <summary>新版检查的Sql语句</summary>
        public QingBiao_CheckSql newCheckSql { get; set; }
    }

    /// <summary>
    /// 一套检查Sql：标书检查、控制价比较、投标特征
    /// </summary>
    public class QingBiao_CheckSql
    {
        public QingBiao_CheckSql()
        {
            listNewCheckSqlBsjc = new List<QingBiao_Sql_BSJC>();
            listNewCheckSqlKzj = new List<QingBiao_Sql_KZJ>();
            listNewCheckSqlTbtz = new List<QingBiao_Sql_TBTZ>();
        }

        public List<QingBiao_Sql_BSJC> listNewCheckSqlBsjc { get; set; }
        public List<QingBiao_Sql_KZJ> listNewCheckSqlKzj { get; set; }
        public List<QingBiao_Sql_TBTZ> listNewCheckSqlTbtz { get; set; }
    }

    /// <summary>标书检查Sql（按检查项表名）</summary>
    public class QingBiao_Sql_BSJC
    {
        public string Table { get; set; }
        /// <summary>适用辖区（地区编码，可多个）</summary>
        public string XiaQu { get; set; }
        public string Sql { get; set; }
        public string ErrorCode { get; set; }
    }

    /// <summary>控制价比较Sql（按类型）</summary>
    public class QingBiao_Sql_KZJ
    {
        public string Type { get; set; }
        public string XiaQu { get; set; }
        public string Sql { get; set; }
    }

    /// <summary>投标特征Sql（按类型）</summary>
    public class QingBiao_Sql_TBTZ
    {
        public string Type { get; set; }
        public string XiaQu { get; set; }
        public string Sql { get; set; }
    }
}
