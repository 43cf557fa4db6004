namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
    /// <summary>
    /// 计算公式：公式文本、参数值（"名:值,名:值"）、地区信息
    /// </summary>
    public class FormulaInfo
    {
        public string FormulaName { get; set; }

        public string ParamValues { get; set; }

        public string DQInfo { get; set; }
    }

    /// <summary>
    /// 报价计算参数的键
    /// </summary>
    public enum CalcParameterKey
    {
        /// <summary>招标控制价</summary>
        ControlPrice,
        /// <summary>投标单位Guid</summary>
        DanWeiGuid
    }
}
