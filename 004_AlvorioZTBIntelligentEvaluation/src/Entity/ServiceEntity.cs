namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
    /// <summary>
    /// 下载的工具包（Base64 的 zip）
    /// </summary>
    public class DllInfo
    {
        public string Base64 { get; set; }
    }

    /// <summary>
    /// 清标地区信息（服务端下发）
    /// </summary>
    public class QingBiaoInfo
    {
        public string AreaCode { get; set; }
        public string CityCode { get; set; }
        public string DllVersion { get; set; }
        /// <summary>是否允许暗标（"1"/"0"）</summary>
        public string IsAnBiao { get; set; }
        /// <summary>是否允许爆破文件（"1"/"0"）</summary>
        public string IsBPHBJ { get; set; }
        public string XsdCode { get; set; }
        public string ZBSuffix { get; set; }
        public string ZBFileSuffix { get; set; }
        public string TBSuffix { get; set; }
        public string UnencryptedTBFileSuffix { get; set; }
        public string KZJSuffix { get; set; }
        public string pdffile { get; set; }
        public string qingbiaojsoninfo { get; set; }
    }

    /// <summary>
    /// 常见问题（服务端下发）
    /// </summary>
    public class QuestionInfo
    {
    }

    /// <summary>
    /// 登录结果
    /// </summary>
    public class LoginEntity
    {
        public string UserGuid { get; set; }
        public string UserName { get; set; }
        public string HeadPicUrl { get; set; }
        public bool IfLoginSuccess { get; set; }
        public string ErrorMsg { get; set; }
    }
}
