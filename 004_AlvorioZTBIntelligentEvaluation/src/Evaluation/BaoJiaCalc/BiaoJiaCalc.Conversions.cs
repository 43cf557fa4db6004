/*
 * Static helpers that cast an untyped object to a DataView or DataRowView and read one value from
 * it, or convert a value with Convert; every result except the int comes back as object.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc
{
    public partial class BiaoJiaCalc
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int DecimalToInt32(decimal value)
        {
            // Convert.ToInt32 rounds halves to even, so 2.5 gives 2 and 3.5 gives 4, and throws
            // OverflowException outside the Int32 range.
            return Convert.ToInt32(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ViewToTable(object view)
        {
            // ToTable builds a new table holding only the rows the view currently exposes.
            return ((DataView)view).ToTable();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ObjectToString(object value)
        {
            // A null argument yields an empty string, not null.
            return Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowFilter(object view)
        {
            return ((DataView)view).RowFilter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowOfView(object rowView)
        {
            return ((DataRowView)rowView).Row;
        }
    }
}
