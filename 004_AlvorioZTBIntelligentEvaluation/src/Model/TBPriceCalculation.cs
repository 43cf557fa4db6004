namespace Alvorio.ZTBIntelligentEvaluation.Model
{
    /// <summary>
    /// 投标报价计算模块：持有本次评标会话
    /// </summary>
    public class TBPriceCalculation
    {
        protected ZTBIntelEvalHelper m_ztbIntelEvalHelper;

        public TBPriceCalculation(ZTBIntelEvalHelper p_ztbIntelEvalHelper)
        {
            m_ztbIntelEvalHelper = p_ztbIntelEvalHelper;
        }
    }
}
