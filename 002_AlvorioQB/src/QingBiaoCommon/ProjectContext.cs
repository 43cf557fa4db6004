using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoCommon
{
    /// <summary>
    /// 当前清标项目上下文：标段字段、项目信息与相关路径（008 的暗标校核读取）
    /// </summary>
    public class ProjectContext
    {
        public static ProjectContext Current { get; set; } = new ProjectContext();

        public ProjectSection BidSection { get; set; } = new ProjectSection();

        public ProjectInfo Project { get; set; } = new ProjectInfo();

        public Dictionary<string, object> Paths { get; set; } = new Dictionary<string, object>();

        public class ProjectSection
        {
            public Dictionary<string, object> Fields { get; set; } = new Dictionary<string, object>();
        }

        public class ProjectInfo
        {
            public string CheckType { get; set; }
        }
    }
}
