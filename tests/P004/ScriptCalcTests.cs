using System;
using Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc;
using Xunit;

namespace Tests.P004
{
    public class ScriptCalcTests
    {
        [Fact]
        public void CalcStr_follows_precedence_parentheses_and_signs()
        {
            Assert.Equal(14m, ScriptCalc.CalcStr("2+3*4"));
            Assert.Equal(3m, ScriptCalc.CalcStr("8-3-2"));
            Assert.Equal(-6m, ScriptCalc.CalcStr("(-2)*3"));
            Assert.Equal(2.5m, ScriptCalc.CalcStr("(1.5+3.5)/2"));
        }

        [Fact]
        public void Variables_and_function_calls_go_to_the_handler_by_full_name()
        {
            string seen = "";
            ScriptCalc.VariableEventHandler handler = (ref string name, ref decimal value, ref short accept) =>
            {
                seen += name + ";";
                if (name == "A") { value = 5; accept = 1; }
                if (name == "Rate") { value = 0.5m; accept = 1; }
                if (name == "MAX(2,3)") { value = 3; accept = 1; }
                if (name == "A-5(0.98)") { value = 2; accept = 1; }
                if (name == "P%(1)") { value = 3; accept = 1; }
            };

            Assert.Equal(6m, ScriptCalc.CalcStr("A+1", handler));
            Assert.Equal(4.5m, ScriptCalc.CalcStr("Rate*6+MAX(2,3)/2", handler));
            // 名称里的 '-'、'%' 连到 '(' 时属于函数名；"A-1" 仍是减法
            Assert.Equal(10m, ScriptCalc.CalcStr("A-5(0.98)*P%(1)+A-1", handler));
            Assert.Equal("A;Rate;MAX(2,3);A-5(0.98);P%(1);A;", seen);
        }

        [Fact]
        public void L_and_Val_evaluate_with_the_subscribed_handler()
        {
            ScriptCalc awk = new ScriptCalc();
            awk.Variable += (ref string name, ref decimal value, ref short accept) => { value = 10; accept = 1; };
            awk.L = "KZJ*0.9";
            Assert.Equal(9m, awk.Val);
        }

        [Fact]
        public void Unknown_name_without_handler_throws()
        {
            Exception ex = Assert.Throws<Exception>(() => ScriptCalc.CalcStr("B+1"));
            Assert.Contains("B", ex.Message);
        }
    }
}
