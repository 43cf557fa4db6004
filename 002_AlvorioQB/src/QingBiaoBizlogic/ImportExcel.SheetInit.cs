/*
 * Picks a table builder from the Table string of a check-info record and adds the DataTable it
 * returns to the class's shared ds data set, so ds gains one table for each recognized call.
 */
using System.Data;
using Alvorio.QB.QingBiaoModel;

namespace Alvorio.QB.QingBiaoBizlogic
{
    public partial class ImportExcel
    {
        /// <summary>
        /// Matching is exact and case-sensitive, so "QFJC" falls through to the default, and each
        /// call adds at most one table.
        /// </summary>
        public void Sheet_init(QingBiao_Set_DQCheckInfoMx thisDS_QB_Set_DQCheckInfoMx)
        {
            DataTable table = null;
            switch (thisDS_QB_Set_DQCheckInfoMx.Table)
            {
                case "qtxmfhxjc":
                    table = Sheet_qtxmfhxjc();
                    // The table is added right after it is built, and each case returns at once so
                    // no later case runs.
                    ds.Tables.Add(table);
                    return;
                case "csdjwljc":
                    table = Sheet_csdjwljc();
                    ds.Tables.Add(table);
                    return;
                case "qddjwlylb":
                    table = Sheet_qddjwlylb();
                    ds.Tables.Add(table);
                    return;
                case "csxmfhxjc":
                    table = Sheet_csxmfhxjc();
                    ds.Tables.Add(table);
                    return;
                case "qdfhxjc":
                    table = Sheet_qdfhxjc();
                    ds.Tables.Add(table);
                    return;
                case "qfjc":
                    table = Sheet_qfjc();
                    ds.Tables.Add(table);
                    return;
                case "jscwjc":
                    table = Sheet_jscwjc();
                    ds.Tables.Add(table);
                    return;
                // A null or unlisted Table value leaves ds unchanged without raising an error.
                default:
                    return;
            }
        }
    }
}
