/*
 * Builds two DataTables of check results, one per sheet, from the shared QingBiao_Date singleton.
 * Each method defines a fixed set of string columns, asks IsQingDanMode which collection to read,
 * and copies one row per element, converting each field with Convert.ToString. Nothing is cached:
 * every call rebuilds its table from whatever the singleton holds at that moment, so the
 * singleton's collections have to be filled before either method is called.
 */
using System;
using System.Data;
using Alvorio.QB.QingBiaoModel;

namespace Alvorio.QB.QingBiaoBizlogic
{
    public partial class ImportExcel
    {
        /// <summary>
        /// Returns the qtxmfhxjc table. When the chosen source collection is empty, the table still
        /// has all eight columns but no rows.
        /// </summary>
        public DataTable Sheet_qtxmfhxjc()
        {
            var returnTable = new DataTable();
            returnTable.TableName = "qtxmfhxjc";
            //检查不合格项目
            returnTable.Columns.Add("cbDanyID");
            // Columns.Add with only a name creates string columns, so every cell holds text. The
            // order of these Add calls, not the order of assignments in the loops, sets the column
            // order, with cbDanyID first.
            returnTable.Columns.Add("verifyType");
            returnTable.Columns.Add("verifyXmh");
            returnTable.Columns.Add("verifyXml");
            returnTable.Columns.Add("verifyXmmc");
            returnTable.Columns.Add("verifyBgcl");
            returnTable.Columns.Add("verify_remoteachments_07");
            returnTable.Columns.Add("verifyBz");

            // The mode flag picks the row source.
            if (IsQingDanMode())
            {
                //列表清单错误项
                for (int i = 0; i < QingBiao_Date.GetInstance().DicQDDataErrors["1"].Count; i++)
                {
                    // This branch reads the errors stored under key "1" of DicQDDataErrors and
                    // assumes that entry exists. The singleton and the key are looked up again for
                    // the loop bound and for every field.
                    DataRow newRow = returnTable.NewRow();
                    newRow["verifyType"] = Convert.ToString(QingBiao_Date.GetInstance().DicQDDataErrors["1"][i].verifyType);
                    newRow["verifyXmh"] = Convert.ToString(QingBiao_Date.GetInstance().DicQDDataErrors["1"][i].verifyXmh);
                    newRow["cbDanyID"] = Convert.ToString(QingBiao_Date.GetInstance().DicQDDataErrors["1"][i].cbDanyID);
                    newRow["verifyXml"] = Convert.ToString(QingBiao_Date.GetInstance().DicQDDataErrors["1"][i].verifyXml);
                    newRow["verifyXmmc"] = Convert.ToString(QingBiao_Date.GetInstance().DicQDDataErrors["1"][i].verifyXmmc);
                    newRow["verifyBgcl"] = Convert.ToString(QingBiao_Date.GetInstance().DicQDDataErrors["1"][i].verifyBgcl);
                    newRow["verify_remoteachments_07"] = Convert.ToString(QingBiao_Date.GetInstance().DicQDDataErrors["1"][i].verify_remoteachments_07);
                    newRow["verifyBz"] = Convert.ToString(QingBiao_Date.GetInstance().DicQDDataErrors["1"][i].verifyBz);
                    // Rows are appended in list order, so row i of the table matches element i of
                    // the source.
                    returnTable.Rows.Add(newRow);
                }
            }
            else
            {
                // Outside that mode the rows come from listOtherAccordCheck. Its fields have the
                // same names as the columns, so the copy is one to one.
                for (int i = 0; i < QingBiao_Date.GetInstance().listOtherAccordCheck.Count; i++)
                {
                    DataRow newRow = returnTable.NewRow();
                    newRow["verifyType"] = Convert.ToString(QingBiao_Date.GetInstance().listOtherAccordCheck[i].verifyType);
                    newRow["verifyXmh"] = Convert.ToString(QingBiao_Date.GetInstance().listOtherAccordCheck[i].verifyXmh);
                    newRow["cbDanyID"] = Convert.ToString(QingBiao_Date.GetInstance().listOtherAccordCheck[i].cbDanyID);
                    newRow["verifyXml"] = Convert.ToString(QingBiao_Date.GetInstance().listOtherAccordCheck[i].verifyXml);
                    newRow["verifyXmmc"] = Convert.ToString(QingBiao_Date.GetInstance().listOtherAccordCheck[i].verifyXmmc);
                    newRow["verifyBgcl"] = Convert.ToString(QingBiao_Date.GetInstance().listOtherAccordCheck[i].verifyBgcl);
                    newRow["verify_remoteachments_07"] = Convert.ToString(QingBiao_Date.GetInstance().listOtherAccordCheck[i].verify_remoteachments_07);
                    newRow["verifyBz"] = Convert.ToString(QingBiao_Date.GetInstance().listOtherAccordCheck[i].verifyBz);
                    returnTable.Rows.Add(newRow);
                }
            }

            return returnTable;
        }

        /// <summary>
        /// Returns the csdjwljc table, built the same way as Sheet_qtxmfhxjc but with eight
        /// measures columns. The two sources name their fields differently, so each branch maps
        /// them to the columns in its own way.
        /// </summary>
        public DataTable Sheet_csdjwljc()
        {
            var returnTable = new DataTable();
            returnTable.TableName = "csdjwljc";
            //检查不合格项目
            returnTable.Columns.Add("cbDanyID");
            returnTable.Columns.Add("measuresXmh");
            returnTable.Columns.Add("measuresXmmc");
            returnTable.Columns.Add("measuresXmMeasureXk");
            returnTable.Columns.Add("measuresXmConstructOrg");
            returnTable.Columns.Add("measuresXmProhibitor");
            returnTable.Columns.Add("measuresXmBgjl");
            returnTable.Columns.Add("measures_remoteachments_37");

            if (IsQingDanMode())
            {
                // In this mode the source is listQDCsXmQingDan, and its differently named fields
                // are mapped onto the measures columns. xmbm goes to measuresXmh, xmmc to
                // measuresXmmc, and xh to cbDanyID. jsjc and jsjcsm go to the next two columns, fl
                // and tzfl go to measuresXmProhibitor and measuresXmBgjl, and je goes to
                // measures_remoteachments_37.
                for (int i = 0; i < QingBiao_Date.GetInstance().listQDCsXmQingDan.Count; i++)
                {
                    DataRow newRow = returnTable.NewRow();
                    newRow["measuresXmh"] = Convert.ToString(QingBiao_Date.GetInstance().listQDCsXmQingDan[i].xmbm);
                    newRow["measuresXmmc"] = Convert.ToString(QingBiao_Date.GetInstance().listQDCsXmQingDan[i].xmmc);
                    newRow["cbDanyID"] = Convert.ToString(QingBiao_Date.GetInstance().listQDCsXmQingDan[i].xh);
                    newRow["measuresXmMeasureXk"] = Convert.ToString(QingBiao_Date.GetInstance().listQDCsXmQingDan[i].jsjc);
                    newRow["measuresXmConstructOrg"] = Convert.ToString(QingBiao_Date.GetInstance().listQDCsXmQingDan[i].jsjcsm);
                    newRow["measuresXmProhibitor"] = Convert.ToString(QingBiao_Date.GetInstance().listQDCsXmQingDan[i].fl);
                    newRow["measuresXmBgjl"] = Convert.ToString(QingBiao_Date.GetInstance().listQDCsXmQingDan[i].tzfl);
                    newRow["measures_remoteachments_37"] = Convert.ToString(QingBiao_Date.GetInstance().listQDCsXmQingDan[i].je);
                    returnTable.Rows.Add(newRow);
                }
            }
            else
            {
                // Here each field of listMeasuresXMCheck matches its column name directly. A new
                // column has to be set in both branches, or rows built in the other mode leave it
                // as DBNull.
                for (int i = 0; i < QingBiao_Date.GetInstance().listMeasuresXMCheck.Count; i++)
                {
                    DataRow newRow = returnTable.NewRow();
                    newRow["measuresXmh"] = Convert.ToString(QingBiao_Date.GetInstance().listMeasuresXMCheck[i].measuresXmh);
                    newRow["measuresXmmc"] = Convert.ToString(QingBiao_Date.GetInstance().listMeasuresXMCheck[i].measuresXmmc);
                    newRow["cbDanyID"] = Convert.ToString(QingBiao_Date.GetInstance().listMeasuresXMCheck[i].cbDanyID);
                    newRow["measuresXmMeasureXk"] = Convert.ToString(QingBiao_Date.GetInstance().listMeasuresXMCheck[i].measuresXmMeasureXk);
                    newRow["measuresXmConstructOrg"] = Convert.ToString(QingBiao_Date.GetInstance().listMeasuresXMCheck[i].measuresXmConstructOrg);
                    newRow["measuresXmProhibitor"] = Convert.ToString(QingBiao_Date.GetInstance().listMeasuresXMCheck[i].measuresXmProhibitor);
                    newRow["measuresXmBgjl"] = Convert.ToString(QingBiao_Date.GetInstance().listMeasuresXMCheck[i].measuresXmBgjl);
                    newRow["measures_remoteachments_37"] = Convert.ToString(QingBiao_Date.GetInstance().listMeasuresXMCheck[i].measures_remoteachments_37);
                    returnTable.Rows.Add(newRow);
                }
            }

            // Each call hands back a new table of converted strings, so editing its rows does not
            // change the singleton's lists.
            return returnTable;
        }
    }
}
