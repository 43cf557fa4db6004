namespace Alvorio.XSDHelper
{
    /// <summary>
    /// 传给地区清单处理类的参数（序列化为json）
    /// </summary>
    public class ProjectJson
    {
        public string QDAreaCode { get; set; }
        public string QDFilePath { get; set; }
        public string QDProjectType { get; set; }
        public string QDExtension { get; set; }
        public bool IsZLGL { get; set; }
    }
}
