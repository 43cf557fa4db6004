/*
 * Computes a bid benchmark price and a per-unit score from two configured formulas. The
 * constructor picks the calculator type once, from the cached area code, and builds one calculator
 * for the base-price formula and one for the scoring formula. Each public method first substitutes
 * its formula's parameter values into the formula text, then passes the result to the matching
 * calculator. CalcEconMark takes a base price as an argument, which CalcBasePrice produces.
 */
using System;
using System.Collections.Generic;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc.RegionIndividuation;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc
{
    public class BiaoJiaCalcHelper
    {
        protected decimal _totalMark;
        /// <summary>
        /// _bidFormula drives CalcBasePrice; _kouFenFormula drives CalcEconMark.
        /// </summary>
        protected FormulaInfo _bidFormula, _kouFenFormula;
        protected BiaoJiaCalc baseBaoJiaCalc, kouFenBaoJiaCalc;
        /// <summary>
        /// 控分计算类，可获取底层的分值决定功能
        /// </summary>
        public BiaoJiaCalc KouFenBaoJiaCalc { get { return kouFenBaoJiaCalc; } }

        public BiaoJiaCalcHelper(decimal TotalMark, FormulaInfo baseFormulaInfo, FormulaInfo kouFenFormulaInfo)
        {
            string areaCode = ZTBIntelligentEvaluationGlobalCache.Instance.AreaCode;
            // Only this exact area code selects the AnHui calculators; any other value, including
            // null, uses the default calculators. Both branches store the same fields.
            if (areaCode == "340000000000")//安徽
            {
                _totalMark = TotalMark;
                _bidFormula = baseFormulaInfo;
                _kouFenFormula = kouFenFormulaInfo;
                baseBaoJiaCalc = new BiaoJiaCalc_AnHui(baseFormulaInfo.DQInfo);
                kouFenBaoJiaCalc = new BiaoJiaCalc_AnHui(kouFenFormulaInfo.DQInfo);
            }
            else
            {
                _totalMark = TotalMark;
                _bidFormula = baseFormulaInfo;
                _kouFenFormula = kouFenFormulaInfo;
                baseBaoJiaCalc = new BiaoJiaCalc(baseFormulaInfo.DQInfo);//默认
                kouFenBaoJiaCalc = new BiaoJiaCalc(kouFenFormulaInfo.DQInfo);//默认
            }
        }

        /// <summary>
        /// 计算基准价
        /// </summary>
        /// <param name="p_sTBDanWeiLst">有效标段单位个数</param>
        /// <param name="keyValuePairs">与计算公式有关的参数</param>
        /// <returns></returns>
        public decimal CalcBasePrice(System.Data.DataView p_sTBDanWeiLst, Dictionary<string, object> keyValuePairs)
        {
            string Formula = GetForulma(_bidFormula.FormulaName, _bidFormula.ParamValues);
            // The control price is looked up by the enum member's name, so a missing key throws
            // KeyNotFoundException.
            return baseBaoJiaCalc.GetJJZ(p_sTBDanWeiLst, Convert.ToDecimal(keyValuePairs[CalcParameterKey.ControlPrice.ToString()]), Formula);
        }

        /// <summary>
        /// 计算分值（默认为报价）
        /// </summary>
        /// <param name="TBPrice"></param>
        /// <param name="BasePrice"></param>
        /// <param name="keyValuePairs"></param>
        /// <returns></returns>
        public decimal CalcEconMark(decimal TBPrice, decimal BasePrice, Dictionary<string, object> keyValuePairs)
        {
            string Formula = GetForulma(_kouFenFormula.FormulaName, _kouFenFormula.ParamValues);
            // The unit GUID is passed as a string together with the configured total mark.
            return kouFenBaoJiaCalc.GetEconMark(_totalMark, BasePrice, TBPrice, keyValuePairs[CalcParameterKey.DanWeiGuid.ToString()].ToString(), Formula);

        }

        /// <summary>
        /// 替换公式参数
        /// </summary>
        /// <param name="Formula"></param>
        /// <param name="FormulaParams"></param>
        /// <returns></returns>
        protected string GetForulma(string Formula, string FormulaParams)
        {
            // Parameters are comma-separated key:value pairs, and pieces without exactly one colon
            // are skipped. For example, formula "A*K" with "K:0.95" becomes "A*0.95". Each pair
            // replaces every occurrence in turn, so a key that appears inside other text is
            // changed there too.
            string[] Params = FormulaParams.Split(new char[] { ',' });
            for (int i = 0; i < Params.Length; i++)
            {
                string[] ss = Params[i].Split(new char[] { ':' });
                if (ss.Length == 2)
                {
                    Formula = Formula.Replace(ss[0], ss[1]);
                }
            }
            return Formula;
        }

    }
}
