namespace Alvorio.QB.ZLGLEntity
{
    /// <summary>
    /// 暗标检查点错误（js_checkpoint_error）
    /// </summary>
    public class CheckPointError
    {
        public string cpCode { get; set; }
        public string erroInfo { get; set; }
        public string cptarget { get; set; }
        public string cpshowcode { get; set; }
        /// <summary>检查点类别（cptype）</summary>
        public string CheckPointType { get; set; }
        /// <summary>暗标名称</summary>
        public string ZBMX { get; set; }
        /// <summary>分包号</summary>
        public string FBH { get; set; }
        public string AnBiaoPath { get; set; }
        public string Description { get; set; }
        public string Requirements { get; set; }
        public string CheckResult { get; set; }
        public string Evidence { get; set; }
        public string FileFormat { get; set; }
    }

    /// <summary>
    /// 调用暗标检查模块的请求
    /// </summary>
    public class AnBiaoJson
    {
        public string MethodName { get; set; }
        public string XiaQuCode { get; set; }
        public string DQArea { get; set; }
        public string DanWeiName { get; set; }
        public string anbiaoFormatPath { get; set; }
        public string[] filePath { get; set; }
        public string file { get; set; }
    }

    /// <summary>
    /// 暗标文件路径返回信息
    /// </summary>
    public class AnBiaoReturnInfo
    {
        public bool isSuccess { get; set; }
        public string msg { get; set; }
        public string anBiaoFilePath { get; set; }
    }

    /// <summary>
    /// 激活请求参数
    /// </summary>
    public class Paras
    {
        public string UserGuid { get; set; }
        public string RequestTimeStamp { get; set; }
    }
}
