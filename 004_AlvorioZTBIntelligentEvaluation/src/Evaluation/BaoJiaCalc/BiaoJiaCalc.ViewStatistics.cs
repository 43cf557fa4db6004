/*
 * Computes bid statistics over a DataView. Each method builds a new DataView on the same table,
 * sorts it by a column and direction given by the caller, and reads values by position.
 * GetAssignedRowValue and GetAssignedRow copy the caller's RowFilter; the other two methods read
 * every current row of the table. When the requested position is missing, the results fall back to
 * 0 or null.
 */
using System;
using System.Data;
using Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc
{
    public partial class BiaoJiaCalc
    {
        /// <summary> ///采用忠诚度折扣 DataView dv要使用的Value字段名, 忠诚度/折扣值, 指定行, 排序方向 /// </summary>
        protected decimal GetFaithLowBaoJia(DataView dv, string valueField, string cxfValue, int assignedRow, string sequenceDirection)
        {
            DataView dvTemp1 = new DataView(dv.Table);
            // The sort key is cxfValue, not valueField, for example "Discount DESC". The minimum
            // is therefore taken only over the rows ranked first by that other column.
            dvTemp1.Sort = cxfValue + " " + sequenceDirection;
            // Seeds the minimum from the first row after the sort, so only the top-ranked rows
            // take part.
            decimal decLowBaojia = System.Convert.ToDecimal(dvTemp1[0][valueField]);
            // Keeps the smallest valueField among rows 0 to assignedRow-1. For example, values 5,
            // 3, 4 with assignedRow 2 give 3. The table must have at least assignedRow rows.
            for (int i = 0; i < assignedRow; i++)
            {
                if (decLowBaojia > System.Convert.ToDecimal(dvTemp1[i][valueField]))
                {
                    decLowBaojia = System.Convert.ToDecimal(dvTemp1[i][valueField]);
                }
            }
            return decLowBaojia;
        }

        /// <summary> ///使用 DataView dv要使用的Value字段名, 去掉N个最高及M个最低后的平均价,可参数化 /// </summary>
        protected decimal GetAverageValue(DataView dv, string ValueField, int minRemovedCount, int maxRemovedCount)
        {
            DataView dvTemp1 = new DataView(dv.Table);
            // Sorts ascending, so the trimmed rows are the lowest at the start and the highest at
            // the end.
            dvTemp1.Sort = ValueField;
            decimal decSum = 0M;

            //去除M个最低价和N个最高价，算出剩余的总和
            if (dvTemp1.Count > maxRemovedCount + minRemovedCount)
            {
                decimal decTemp = 0;
                // With 6 rows, minRemovedCount 1 and maxRemovedCount 2, indices 1 to 3 are summed
                // and divided by 3.
                for (int i = minRemovedCount; i < dvTemp1.Count - maxRemovedCount; i++)
                {
                    // A value that fails to parse adds 0 but is still counted in the divisor.
                    decimal.TryParse(dvTemp1[i][ValueField].ToString(), out decTemp);
                    decSum += decTemp;
                }
                return decSum = decSum / (dvTemp1.Count - minRemovedCount - maxRemovedCount);
            }

            //当投标数量不满足取最低价的要求时，直接取平均
            else if (dvTemp1.Count > 0)
            {
                foreach (DataRowView drv in dvTemp1)
                {
                    decimal decTemp = 0M;
                    decimal.TryParse(drv[ValueField].ToString(), out decTemp);
                    decSum += decTemp;
                }
                return decSum = decSum / dvTemp1.Count;
            }
            return decSum;
        }

        /// <summary> ///取得指定行的价格值， DataView dv要使用的Value字段名, 指定行, 排序方向 /// </summary>
        protected decimal GetAssignedRowValue(DataView dv, string valueField, int assignedRow, string sequenceDirection)
        {
            DataView dvTemp1 = new DataView(dv.Table);
            dvTemp1.RowFilter = dv.RowFilter;
            dvTemp1.Sort = valueField + " " + sequenceDirection;
            // assignedRow is 1-based. An assignedRow of 0 or less makes the indexer throw, and the
            // catch returns 0.
            if (dv.Count >= assignedRow)
            {
                try
                {
                    // DBNull or text that is not a number fails to parse, so the result is 0.
                    return decimal.Parse(dvTemp1[assignedRow - 1][valueField].ToString());
                }
                catch
                {
                    return 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Does the same positional lookup as GetAssignedRowValue but returns the underlying
        /// DataRow, or null instead of 0.
        /// </summary>
        protected DataRow GetAssignedRow(DataView dv, string valueField, int assignedRow, string sequenceDirection)
        {
            DataView dvTemp1 = new DataView(dv.Table);
            dvTemp1.RowFilter = dv.RowFilter;
            dvTemp1.Sort = valueField + " " + sequenceDirection;
            if (dv.Count >= assignedRow)
            {
                try
                {
                    return ((DataRowView)(dvTemp1[assignedRow - 1])).Row;
                }
                catch
                {
                    return null;
                }
            }
            return null;
        }

    }
}
