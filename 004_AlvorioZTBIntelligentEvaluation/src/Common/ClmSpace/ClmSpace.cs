namespace Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace
{
    /// <summary>
    /// 数据库命令类型
    /// </summary>
    public enum DBCmdType
    {
        Insert,
        Update,
        Select,
        Delete
    }

    /// <summary>
    /// 数据库类型（Sqlite 与 SQLite 两种写法同指 SQLite）
    /// </summary>
    public enum ProviderType
    {
        Sqlite = 0,
        SQLite = Sqlite,
        MsSql = 1
    }

    /// <summary>
    /// 数据表字段名
    /// </summary>
    public static class DBFieldConstant
    {
        public const string ROWGUID = "ROWGUID";
        public const string BIAODUANGUID = "BIAODUANGUID";
        public const string BIAODUANNAME = "BIAODUANNAME";
        public const string BIAODUANNO = "BIAODUANNO";
        public const string KAIBIAODATE = "KAIBIAODATE";
        public const string JIANSHEDW = "JIANSHEDW";
        public const string ZHAOBIAODL = "ZHAOBIAODL";
        public const string PROJECTNAME = "PROJECTNAME";
    }
}
