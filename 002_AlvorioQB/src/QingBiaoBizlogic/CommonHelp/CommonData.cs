namespace Alvorio.QB.QingBiaoBizlogic.CommonHelp
{
    /// <summary>
    /// 导出Excel用到的表名与标题
    /// </summary>
    public static class CommonData
    {
        /// <summary>汇总表</summary>
        public const string Sheet_033 = "汇总表";
        /// <summary>清单复核修改痕迹记录检查</summary>
        public const string Sheet_037 = "清单复核修改痕迹记录检查";
        /// <summary>列入汇总表的检查项（检查项配置的 Caption）</summary>
        public const string GradeCheck = "评分检查";
    }
}
