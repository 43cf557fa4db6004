using System.Collections.Generic;
using System.Data;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc;
using Xunit;

namespace Tests.P004
{
    // 公式变量名经隐藏字符串表（StringTable.Get）取得，替身只给出 "{n}" 标记，
    // 所以这里的公式只用函数与数字：测试从变量名之后的函数一步开始。
    public class PriceScoringTests
    {
        private static DataView Bids(string column, params decimal[] prices)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("DanWeiGuid");
            dt.Columns.Add(column, typeof(decimal));
            for (int i = 0; i < prices.Length; i++)
                dt.Rows.Add("dw" + i, prices[i]);
            return dt.DefaultView;
        }

        private static Dictionary<string, object> Args()
        {
            return new Dictionary<string, object>
            {
                { CalcParameterKey.ControlPrice.ToString(), 1000m },
                { CalcParameterKey.DanWeiGuid.ToString(), "dw1" }
            };
        }

        [Fact]
        public void AnHui_base_price_and_score_through_the_helper()
        {
            ZTBIntelligentEvaluationGlobalCache.Instance.AreaCode = "340000000000";
            // GLME(K)：高于平均价 K% 的最低报价；参数 K 由 ParamValues 代入
            FormulaInfo basis = new FormulaInfo { FormulaName = "GLME(K)", ParamValues = "K:95", DQInfo = "340000000000" };
            FormulaInfo koufen = new FormulaInfo { FormulaName = "X1*2", ParamValues = "X1:1.5", DQInfo = "340000000000" };
            BiaoJiaCalcHelper helper = new BiaoJiaCalcHelper(30m, basis, koufen);

            // 平均 987.5，界限 938.125，高于界限的最低价 950
            decimal basePrice = helper.CalcBasePrice(Bids("dTouBiaoBaoJia", 900m, 950m, 1000m, 1100m), Args());
            Assert.Equal(950m, basePrice);

            // 扣分 3，得分 30-3；偏差率 (902.5-950)/950 = -5%；扣分大于总分时得 0
            Assert.Equal(27m, helper.CalcEconMark(902.5m, basePrice, Args()));
            Assert.Equal(-5m, helper.KouFenBaoJiaCalc.GetChaElv());
            string info = helper.KouFenBaoJiaCalc.GetCalcInfo();
            Assert.Contains("扣分为", info);

            BiaoJiaCalcHelper harsh = new BiaoJiaCalcHelper(2m, basis, koufen);
            Assert.Equal(0m, harsh.CalcEconMark(950m, 950m, Args()));

            // 名称带 '-' 的 A-、B-、C- 函数：A-5(0.98) 不足 5 家取平均 987.5×0.98 = 967.75，
            // B-2() 不高于平均价的报价平均 925，基准价 946.375；C-11(0.5)：偏差 4% × 0.5 = 2
            BiaoJiaCalcHelper abc = new BiaoJiaCalcHelper(30m,
                new FormulaInfo { FormulaName = "(A-5(0.98)+B-2())/2", ParamValues = "", DQInfo = "340000000000" },
                new FormulaInfo { FormulaName = "C-11(0.5)", ParamValues = "", DQInfo = "340000000000" });
            Assert.Equal(946.375m, abc.CalcBasePrice(Bids("dTouBiaoBaoJia", 900m, 950m, 1000m, 1100m), Args()));
            Assert.Equal(28m, abc.CalcEconMark(984.23m, 946.375m, Args()));
        }

        [Fact]
        public void AnHui_functions_with_no_quote_in_their_band()
        {
            ZTBIntelligentEvaluationGlobalCache.Instance.AreaCode = "340000000000";
            // B-3(标底,比例,系数)：没有报价不低于 90% 标底，只余 1000×50% = 500
            FormulaInfo b3 = new FormulaInfo { FormulaName = "B-3(1000,50,1)", ParamValues = "", DQInfo = "340000000000" };
            Assert.Equal(500m, new BiaoJiaCalcHelper(30m, b3, b3).CalcBasePrice(Bids("dTouBiaoBaoJia", 800m, 850m), Args()));

            // C-6：平均 100，两家偏离都超过 10%，没有报价可平均
            FormulaInfo c6 = new FormulaInfo { FormulaName = "C-6(2,10,1,0,0,1,1)", ParamValues = "", DQInfo = "340000000000" };
            Assert.Equal(0m, new BiaoJiaCalcHelper(30m, c6, c6).CalcBasePrice(Bids("dTouBiaoBaoJia", 50m, 150m), Args()));
        }

        [Fact]
        public void Default_area_uses_the_standard_functions()
        {
            ZTBIntelligentEvaluationGlobalCache.Instance.AreaCode = "320000000000";
            // 估算值修正法(控制价,85)：高于 85% 控制价的报价平均；GLME 只在安徽有，这里不认
            FormulaInfo basis = new FormulaInfo { FormulaName = "估算值修正法(1000,85)", ParamValues = "", DQInfo = "" };
            BiaoJiaCalcHelper helper = new BiaoJiaCalcHelper(30m, basis, basis);

            Assert.Equal(975m, helper.CalcBasePrice(Bids("投标报价", 800m, 900m, 1050m), Args()));

            BiaoJiaCalcHelper glme = new BiaoJiaCalcHelper(30m, new FormulaInfo { FormulaName = "GLME(95)", ParamValues = "" }, basis);
            Assert.ThrowsAny<System.Exception>(() => glme.CalcBasePrice(Bids("dTouBiaoBaoJia", 900m), Args()));
        }

        [Fact]
        public void Faith_low_price_is_taken_from_the_top_ranked_rows_only()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("报价", typeof(decimal));
            dt.Columns.Add("忠诚度", typeof(int));
            dt.Rows.Add(100m, 1);
            dt.Rows.Add(300m, 9);
            dt.Rows.Add(200m, 8);
            // 忠诚度最高的两家里报价最低的是 200，排在表首、忠诚度最低的 100 不在其中
            object low = typeof(BiaoJiaCalc).GetMethod("GetFaithLowBaoJia", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(new BiaoJiaCalc(""), new object[] { dt.DefaultView, "报价", "忠诚度", 2, "DESC" });
            Assert.Equal(200m, low);
        }
    }
}
