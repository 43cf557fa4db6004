namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
    /// <summary>
    /// 投标特征
    /// </summary>
    public class BidFeatureEntity
    {
        public string DanweiGuid { get; set; }
        public string DanWeiName { get; set; }
        public string EndBiaoShuDate { get; set; }
        public string TBMakeMacAddress { get; set; }
        public string CreateGuid { get; set; }
        public string JianSheDanWei { get; set; }
        public string BiaoDuanName { get; set; }
        public string BiaoDuanNo { get; set; }
        public string DaiLiName { get; set; }
        public string PrjName { get; set; }
        /// <summary>标段编码</summary>
        public string BDBM { get; set; }
        public string SCSJ { get; set; }
        /// <summary>建设单位</summary>
        public string JSDW { get; set; }
        public string GGJZSJ { get; set; }
        /// <summary>投标单位</summary>
        public string TBDW { get; set; }
        /// <summary>招标代理</summary>
        public string ZBDL { get; set; }
        public string baiduZSL { get; set; }
        public string baiduDYL { get; set; }
        public string baiduXMMC { get; set; }
        public string BidSectionCost { get; set; }
        public string Deadline { get; set; }
        public string CalcMod { get; set; }
        public string TufangTiji { get; set; }
        public string TransportDistance { get; set; }
        public string SoilType { get; set; }
        public string CompactionFactor { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
    }

    /// <summary>
    /// 资质及有效期
    /// </summary>
    public class QualificationInfoEntity
    {
        public int Xu { get; set; }
        public string ZiZhiName { get; set; }
        public string ZiZhiExpDate { get; set; }
        public bool IfOutDate { get; set; }
    }

    /// <summary>
    /// 原始告警信息
    /// </summary>
    public class OriginalWarnEntity
    {
        public int Xu { get; set; }
        public int Index { get; set; }
        public string PageNo { get; set; }
        public string Details { get; set; }
        public string ExpertType { get; set; }
        public string WarnContent { get; set; }
    }

    /// <summary>
    /// 项目经理及其在建（类似）工程
    /// </summary>
    public class PMProjectEntity
    {
        public int Xu { get; set; }
        public string Name { get; set; }
        public string Sex { get; set; }
        public string Nation { get; set; }
        public string ITRank { get; set; }
        public string Gradschool { get; set; }
        public string Major { get; set; }
        public string Academic { get; set; }
        public string ProTitle { get; set; }
        public string ProjectName { get; set; }
        public string PMName { get; set; }
        public string ZhongBiaoDate { get; set; }
        public string PubDate { get; set; }
        public string ZhongBiaoMoneyDes { get; set; }
        public string GongQi { get; set; }
        public string AreaName { get; set; }
    }

    /// <summary>
    /// 企业不良行为
    /// </summary>
    public class BadBehaviorEntity
    {
        public int Xu { get; set; }
        public int Index { get; set; }
        public string CompanyName { get; set; }
        public string Behavior { get; set; }
        public string Result { get; set; }
        public string BadBehaviorTitle { get; set; }
        public string Person { get; set; }
        public string PubDate { get; set; }
    }

    /// <summary>
    /// 评分点得分
    /// </summary>
    public class PFDEntity
    {
        public string PFDName { get; set; }
        /// <summary>标书类型：1 清标，2 技术标文件，3 履约风险</summary>
        public int PFDType { get; set; }
        public decimal D1Min { get; set; }
        public decimal D1Max { get; set; }
    }
}
