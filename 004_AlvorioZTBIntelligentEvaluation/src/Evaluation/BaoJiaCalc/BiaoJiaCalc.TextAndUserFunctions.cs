using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc
{
    /// <summary>
    /// 文本辅助函数、用户自定义函数的执行、标段均值
    /// </summary>
    public partial class BiaoJiaCalc
    {
        internal static object TrimText(object value)
        {
            return Convert.ToString(value).Trim();
        }

        internal static object UpperText(object value)
        {
            return Convert.ToString(value).ToUpper();
        }

        internal static bool TextEquals(object value1, object value2)
        {
            return string.Equals(Convert.ToString(value1), Convert.ToString(value2));
        }

        internal static bool IsBlank(object value)
        {
            return string.IsNullOrEmpty(Convert.ToString(value).Trim());
        }

        internal static object ConcatText(params object[] values)
        {
            return string.Concat(values);
        }

        internal static decimal ToDecimal(object value)
        {
            return Convert.ToDecimal(value);
        }

        /// <summary>
        /// 取行中字段的值；没有行时为空文本
        /// </summary>
        protected static object GetFieldValue(DataRow row, string fieldName)
        {
            if (row == null)
            {
                return string.Empty;
            }
            return row[fieldName];
        }

        /// <summary>
        /// 执行用户自定义函数：Variable 形如 函数名(参数1,参数2,...)，参数可为表达式，按公式变量取值；
        /// 先找地区扩展函数（CallExtFunction），再找标准报价函数
        /// </summary>
        protected bool EvaluateUserDefinedFunction(ref string Variable, ref decimal Value)
        {
            string sFun = Variable.Trim();
            int iLeft = sFun.IndexOf('(');
            if (iLeft <= 0 || !sFun.EndsWith(")"))
            {
                return false;
            }
            string fname = sFun.Substring(0, iLeft).Trim();
            string sPars = sFun.Substring(iLeft + 1, sFun.Length - iLeft - 2);

            // 按不在括号内的逗号拆分参数
            ArrayList parlist = new ArrayList();
            int depth = 0, start = 0;
            for (int i = 0; i <= sPars.Length; i++)
            {
                if (i == sPars.Length || (sPars[i] == ',' && depth == 0))
                {
                    string sPar = sPars.Substring(start, i - start).Trim();
                    if (sPar.Length > 0)
                    {
                        parlist.Add(ScriptCalc.CalcStr(sPar, awk_Variable));
                    }
                    start = i + 1;
                }
                else if (sPars[i] == '(')
                {
                    depth++;
                }
                else if (sPars[i] == ')')
                {
                    depth--;
                }
            }

            decimal dValue = 0;
            if (CallExtFunction(fname, parlist, ref dValue) || ExecDQAnHuiFunction(fname, parlist, ref dValue))
            {
                Value = dValue;
                AddSepFun(fname, parlist, Variable, dValue, "");
                return true;
            }
            return false;
        }

        /// <summary>
        /// 地区扩展的报价函数，由地区子类重写；未处理时返回 false
        /// </summary>
        protected virtual bool CallExtFunction(string fname, ArrayList parlist, ref decimal dValue)
        {
            return false;
        }

        /// <summary>
        /// 取得标段均值：投标报价从高到低排序后放入 List，去掉最高、最低各 removeCount 个后求平均
        /// </summary>
        protected List<decimal> GetAverageList(DataView dv, out decimal average, int removeCount)
        {
            List<decimal> list = new List<decimal>();
            foreach (DataRowView drv in dv)
            {
                list.Add(Convert.ToDecimal(drv["投标报价"]));
            }
            list.Sort();
            list.Reverse();

            decimal sum = 0;
            int count = 0;
            for (int i = removeCount; i < list.Count - removeCount; i++)
            {
                sum += list[i];
                count++;
            }
            average = count == 0 ? 0 : sum / count;
            return list;
        }
    }
}
