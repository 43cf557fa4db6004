using System;
using System.Globalization;

namespace Alvorio.QB.QingBiaoBizlogic
{
    /// <summary>
    /// 导出Excel时数值与文本的转换
    /// </summary>
    public static class MathTool
    {
        /// <summary>空值为空串，其余取其文本</summary>
        public static string ToStr(object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        /// <summary>按格式输出数字；格式为空时输出数字本身，不是数字时原样返回</summary>
        public static string FormatNumber(string value, string format)
        {
            decimal number;
            if (!decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out number))
            {
                return value;
            }
            return string.IsNullOrEmpty(format) ? number.ToString(CultureInfo.InvariantCulture) : number.ToString(format, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// 对象转文本
    /// </summary>
    public static class StringHelper
    {
        public static string ObjToString(object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }
    }
}
