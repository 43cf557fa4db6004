namespace Alvorio.ZTBIntelligentEvaluation.Common
{
    /// <summary>
    /// 智能评标的全局信息（单例）
    /// </summary>
    public class ZTBIntelligentEvaluationGlobalCache
    {
        private static readonly ZTBIntelligentEvaluationGlobalCache _instance = new ZTBIntelligentEvaluationGlobalCache();

        public static ZTBIntelligentEvaluationGlobalCache Instance
        {
            get { return _instance; }
        }

        public string UserGuid { get; set; }
        public string UserName { get; set; }
        public string IPAddress { get; set; }
        public string IPAreaName { get; set; }
        public string OSVersion { get; set; }
        public string SoftwareVersion { get; set; }
        public string Mac { get; set; }
        /// <summary>地区编码（340000000000 为安徽）</summary>
        public string AreaCode { get; set; }
        public string AppStartupPath { get; set; }
        public string BiaoDuanGuid { get; set; }
        /// <summary>本次评标的工作目录</summary>
        public string RootDirPath { get; set; }
        /// <summary>评标数据库文件</summary>
        public string DBSourceFilePath { get; set; }

        /// <summary>
        /// 评标数据库（SQLite）的连接串
        /// </summary>
        public string GetConnectionString()
        {
            return "Data Source=" + DBSourceFilePath + ";Version=3;";
        }
    }
}
