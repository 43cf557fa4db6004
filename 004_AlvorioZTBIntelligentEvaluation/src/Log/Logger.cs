namespace Alvorio.ZTBIntelligentEvaluation.Log
{
    /// <summary>
    /// 错误信息
    /// </summary>
    public static class Logger
    {
        public const string ERR_TABLE_NOT_INIT = "数据表实体未初始化";
    }
}
