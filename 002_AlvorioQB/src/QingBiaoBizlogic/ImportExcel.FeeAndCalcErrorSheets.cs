/*
 * Turns the shared QingBiao_Date.Singleton check results into two DataTables, one for
 * fee-calculation findings and one for calculation-error findings. Each method builds a fixed set
 * of string columns, calls IsQingDanMode() once to pick a row source, copies one row per finding
 * through StringHelper.ObjToString, and returns the table. In mode true, each table's name matches
 * the DicQDDataErrors key that its rows come from. The singleton lists must be filled before
 * either method is called, or the tables come back with columns only.
 */
using Alvorio.PingBiao.QingBiao;
using Alvorio.QB.QingBiaoModel;
using System;
using System.Data;

namespace Alvorio.QB.QingBiaoBizlogic
{
    public partial class ImportExcel
    {
        /// <summary>
        /// Builds the fee-calculation findings table. The row source is picked once from
        /// IsQingDanMode(): false reads listQuFeiCheck, true reads the "取费检查" entry of
        /// DicQDDataErrors. The two sources are never merged, and an empty source yields a table
        /// with columns but no rows.
        /// </summary>
        public DataTable Sheet_qfjc()
        {
            DataTable dataTable = new DataTable();
            dataTable.TableName = "取费检查";
            // Every column is typed string because each cell is filled from ObjToString. The
            // column names double as the keys in the row assignments below, so renaming a column
            // means renaming every matching assignment too.
            dataTable.Columns.Add("定额/清单编码", typeof(string));
            dataTable.Columns.Add("项目名称", typeof(string));
            dataTable.Columns.Add("项目特征描述", typeof(string));
            dataTable.Columns.Add("单位", typeof(string));
            dataTable.Columns.Add("工程量", typeof(string));
            dataTable.Columns.Add("报价", typeof(string));
            dataTable.Columns.Add("合价", typeof(string));
            dataTable.Columns.Add("备注", typeof(string));
            if (!IsQingDanMode())
            {
                for (int i = 0; i < QingBiao_Date.Singleton.listQuFeiCheck.Count; i++)
                {
                    // NewRow only creates a row with this table's schema. The row does not join
                    // the table until Rows.Add runs at the end of the loop body.
                    DataRow dataRow = dataTable.NewRow();
                    // Each field is indexed from the singleton list on every access rather than
                    // being cached. A change to listQuFeiCheck from elsewhere during the loop
                    // would therefore show up part-way through a row.
                    dataRow["定额/清单编码"] = StringHelper.ObjToString(QingBiao_Date.Singleton.listQuFeiCheck[i].Code);
                    dataRow["项目名称"] = StringHelper.ObjToString(QingBiao_Date.Singleton.listQuFeiCheck[i].Name);
                    dataRow["项目特征描述"] = StringHelper.ObjToString(QingBiao_Date.Singleton.listQuFeiCheck[i].Feature);
                    dataRow["单位"] = StringHelper.ObjToString(QingBiao_Date.Singleton.listQuFeiCheck[i].Unit);
                    dataRow["工程量"] = StringHelper.ObjToString(QingBiao_Date.Singleton.listQuFeiCheck[i].Quantity);
                    dataRow["报价"] = StringHelper.ObjToString(QingBiao_Date.Singleton.listQuFeiCheck[i].Price);
                    dataRow["合价"] = StringHelper.ObjToString(QingBiao_Date.Singleton.listQuFeiCheck[i].Total);
                    dataRow["备注"] = StringHelper.ObjToString(QingBiao_Date.Singleton.listQuFeiCheck[i].Remark);
                    dataTable.Rows.Add(dataRow);
                }
            }
            else
            {
                // The "取费检查" entry is looked up again on each loop test and each field read. The
                // key must match the TableName set above for the two modes to produce the same
                // sheet.
                for (int j = 0; j < QingBiao_Date.Singleton.DicQDDataErrors["取费检查"].Count; j++)
                {
                    DataRow dataRow2 = dataTable.NewRow();
                    dataRow2["定额/清单编码"] = StringHelper.ObjToString(QingBiao_Date.Singleton.DicQDDataErrors["取费检查"][j].Code);
                    dataRow2["项目名称"] = StringHelper.ObjToString(QingBiao_Date.Singleton.DicQDDataErrors["取费检查"][j].Name);
                    dataRow2["项目特征描述"] = StringHelper.ObjToString(QingBiao_Date.Singleton.DicQDDataErrors["取费检查"][j].Feature);
                    dataRow2["单位"] = StringHelper.ObjToString(QingBiao_Date.Singleton.DicQDDataErrors["取费检查"][j].Unit);
                    dataRow2["工程量"] = StringHelper.ObjToString(QingBiao_Date.Singleton.DicQDDataErrors["取费检查"][j].Quantity);
                    dataRow2["报价"] = StringHelper.ObjToString(QingBiao_Date.Singleton.DicQDDataErrors["取费检查"][j].Price);
                    dataRow2["合价"] = StringHelper.ObjToString(QingBiao_Date.Singleton.DicQDDataErrors["取费检查"][j].Total);
                    dataRow2["备注"] = StringHelper.ObjToString(QingBiao_Date.Singleton.DicQDDataErrors["取费检查"][j].Remark);
                    dataTable.Rows.Add(dataRow2);
                }
            }
            // The caller gets a detached table with no DataSet and no primary key, so duplicate
            // findings stay as separate rows.
            return dataTable;
        }

        /// <summary>
        /// Builds the calculation-error sheet the same way as Sheet_qfjc. It swaps the feature,
        /// unit, quantity and total columns for formula, result and difference, and reads
        /// listMathErrors or the "计算错误检查" entry of DicQDDataErrors.
        /// </summary>
        public DataTable Sheet_jscwjc()
        {
            DataTable dataTable = new DataTable();
            dataTable.TableName = "计算错误检查";
            dataTable.Columns.Add("定额/清单编码", typeof(string));
            dataTable.Columns.Add("项目名称", typeof(string));
            dataTable.Columns.Add("计算式", typeof(string));
            dataTable.Columns.Add("计算结果", typeof(string));
            dataTable.Columns.Add("差额", typeof(string));
            dataTable.Columns.Add("报价", typeof(string));
            dataTable.Columns.Add("备注", typeof(string));
            // Only one source is read per call. Mode false takes listMathErrors, mode true takes
            // the dictionary entry, and an empty source leaves a table with seven columns and no
            // rows.
            if (!IsQingDanMode())
            {
                for (int i = 0; i < QingBiao_Date.Singleton.listMathErrors.Count; i++)
                {
                    DataRow dataRow = dataTable.NewRow();
                    dataRow["定额/清单编码"] = StringHelper.ObjToString(QingBiao_Date.Singleton.listMathErrors[i].Code);
                    dataRow["项目名称"] = StringHelper.ObjToString(QingBiao_Date.Singleton.listMathErrors[i].Name);
                    dataRow["计算式"] = StringHelper.ObjToString(QingBiao_Date.Singleton.listMathErrors[i].Formula);
                    dataRow["计算结果"] = StringHelper.ObjToString(QingBiao_Date.Singleton.listMathErrors[i].Result);
                    dataRow["差额"] = StringHelper.ObjToString(QingBiao_Date.Singleton.listMathErrors[i].Difference);
                    dataRow["报价"] = StringHelper.ObjToString(QingBiao_Date.Singleton.listMathErrors[i].Price);
                    dataRow["备注"] = StringHelper.ObjToString(QingBiao_Date.Singleton.listMathErrors[i].Remark);
                    dataTable.Rows.Add(dataRow);
                }
            }
            else
            {
                // This key has to equal the TableName "计算错误检查" set above for the mode-true sheet
                // to line up with its source.
                for (int j = 0; j < QingBiao_Date.Singleton.DicQDDataErrors["计算错误检查"].Count; j++)
                {
                    DataRow dataRow2 = dataTable.NewRow();
                    dataRow2["定额/清单编码"] = StringHelper.ObjToString(QingBiao_Date.Singleton.DicQDDataErrors["计算错误检查"][j].Code);
                    dataRow2["项目名称"] = StringHelper.ObjToString(QingBiao_Date.Singleton.DicQDDataErrors["计算错误检查"][j].Name);
                    dataRow2["计算式"] = StringHelper.ObjToString(QingBiao_Date.Singleton.DicQDDataErrors["计算错误检查"][j].Formula);
                    dataRow2["计算结果"] = StringHelper.ObjToString(QingBiao_Date.Singleton.DicQDDataErrors["计算错误检查"][j].Result);
                    dataRow2["差额"] = StringHelper.ObjToString(QingBiao_Date.Singleton.DicQDDataErrors["计算错误检查"][j].Difference);
                    dataRow2["报价"] = StringHelper.ObjToString(QingBiao_Date.Singleton.DicQDDataErrors["计算错误检查"][j].Price);
                    dataRow2["备注"] = StringHelper.ObjToString(QingBiao_Date.Singleton.DicQDDataErrors["计算错误检查"][j].Remark);
                    dataTable.Rows.Add(dataRow2);
                }
            }
            // Row order follows the index order of the source list, so three findings at indexes
            // 0, 1 and 2 become rows 0, 1 and 2.
            return dataTable;
        }
    }
}
