/*
 * Loads bill-of-quantities data from a SQLite database into the shared GlobalQingBiao state and
 * derives bid-versus-reference price deviations, using SQL text chosen from configuration by area
 * code. GetQingBiaoDate drives the flow: for each visible rule check it either filters pre-read
 * error rows or, for ztbqb_bsjc, fills the two static item lists and then, when requested, runs
 * the five price-comparison methods, which read those lists or their own configured queries.
 * BiddingFeature separately fills the tender summary. All queries go through GetDataTable, and
 * each data loader catches and logs its own exceptions, so a failure shows only as partly filled
 * or reset global lists. Every deviation is computed as (bid - reference) / reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Alvorio.QB.QingBiaoModel;
using System.Data.SQLite;
using System.Reflection;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.DataBase;

namespace Alvorio.QB.QingBiaoHelper
{
    public class NewQingBiaoDataHelper
    {

        /// <summary>
        /// Bill-item rows returned by the ztbqb_bsjc query in GetQingBiaoDate, kept unfiltered so
        /// GetQingBiaoZongHeUnitPrice and GetQingBiaoLaborUnitPrice can pair each item with its
        /// BD001 reference row. It is null until that case has run, and in that state those methods
        /// throw and only log.
        /// </summary>
        private static List<QD_TB_QingDan> LstQDTBQingDan = null;
        /// <summary>
        /// Measure-item rows from the ztbqb_csf query, read by GetQingBiaoCSZongHeUnitPrice. It is
        /// replaced only when a ztbqb_csf configuration is found, so otherwise it keeps whatever an
        /// earlier call stored.
        /// </summary>
        private static List<QD_TB_QingDan> LstQDCsfQingDan = null;

        /// <summary>
        /// Picks the check SQL for a table in two steps: first an entry whose XiaQu contains the
        /// project's own area code, then one whose XiaQu contains the application's province code.
        /// When several entries match, the first in configuration order wins, and the result is
        /// null when neither step matches.
        /// </summary>
        public static QingBiao_Sql_BSJC GetBsjcSqlInfo(string tableName)
        {
            var list = (GlobalQingBiao.gSql.newCheckSql).listNewCheckSqlBsjc.Where(k => k.Table == tableName && k.XiaQu.Contains(GlobalQingBiao.gPro.AreaCode)).ToList();
            if (list == null || list.Count <= 0)
            {
                list = (GlobalQingBiao.gSql.newCheckSql).listNewCheckSqlBsjc.Where(k => k.Table == tableName && k.XiaQu.Contains(AreaCodeHelper.GetApplicationAreaProvinceCode())).ToList();
            }
            if (list != null && list.Count > 0)
            {
                return list.First();
            }
            return null;
        }

        /// <summary>
        /// Uses the same two-step area lookup as GetBsjcSqlInfo, keyed by Type over the
        /// price-comparison SQL list. Callers treat null as missing configuration and throw.
        /// </summary>
        public static QingBiao_Sql_KZJ GetKzjSqlInfo(string type)
        {
            var list = (GlobalQingBiao.gSql.newCheckSql).listNewCheckSqlKzj.Where(k => k.Type == type && k.XiaQu.Contains(GlobalQingBiao.gPro.AreaCode)).ToList();
            if (list == null || list.Count <= 0)
            {
                list = (GlobalQingBiao.gSql.newCheckSql).listNewCheckSqlKzj.Where(k => k.Type == type && k.XiaQu.Contains(AreaCodeHelper.GetApplicationAreaProvinceCode())).ToList();
            }
            if (list != null && list.Count > 0)
            {
                return list.First();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Uses the same two-step area lookup over the tender-feature SQL list. BiddingFeature
        /// throws its own exception when this returns null.
        /// </summary>
        public static QingBiao_Sql_TBTZ GetTbtzSqlInfo(string type)
        {
            var list = (GlobalQingBiao.gSql.newCheckSql).listNewCheckSqlTbtz.Where(k => k.Type == type && k.XiaQu.Contains(GlobalQingBiao.gPro.AreaCode)).ToList();
            if (list == null || list.Count <= 0)
            {
                list = (GlobalQingBiao.gSql.newCheckSql).listNewCheckSqlTbtz.Where(k => k.Type == type && k.XiaQu.Contains(AreaCodeHelper.GetApplicationAreaProvinceCode())).ToList();
            }
            if (list != null && list.Count > 0)
            {
                return list.First();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Runs the shared error query once, then walks the visible NewRuleCheck items and,
        /// depending on each check's table, either filters those errors or loads bill data. Checks
        /// without an SQL configuration are logged and skipped. Any exception ends the whole loop
        /// and is only logged, so later checks are not processed.
        /// </summary>
        public static void GetQingBiaoDate(DBOperateBase db,bool IsShowKzj)
        {
            try
            {
                QingBiao_Sql_BSJC bsjcSqlInfo = null;
                string sqlKeyResult = "";

                //获取清单集合  

                sqlKeyResult = "SELECT qd.JJCX_ID,qd.Mc,qd.BiaoDuanGuid,qd.Bh,qd.DanWeiGuid,qd.DanWeiGCName,qd.DanWeiGCNo,qd.Xmtz,qd.Rgf,qd.Jxf,qd.Clf,qd.Glf,qd.Dj FROM QD_TB_QingDan as qd";


                DataTable dt = GetDataTable(db, sqlKeyResult);

                // The QD_TB_QingDan rows are mapped to QD_Data_Errors, and only the
                // error-filtering cases below use lstErrors.
                List<QD_Data_Errors> lstErrors = OldQingBiaoDataHelper.DatabTableToList<QD_Data_Errors>(dt);


                // Only checks that are marked visible and come from NewRuleCheck are processed, in
                // the order they appear in showDQCheckInfo.
                var lstCheckInfoMxs = GlobalQingBiao.gSet.showDQCheckInfo.Where(f => f.IsVisibility && f.ItemFrom == "Alvorio.QB.Rule.Check.NewRuleCheck").ToList();
                foreach (var s in lstCheckInfoMxs)
                {
                    bsjcSqlInfo = GetBsjcSqlInfo(s.Table);
                    if (bsjcSqlInfo == null)
                    {
                        Log.Write2LogFiles("检查项【" + s.Mc + "】在配置库中无SQL配置");
                        continue;
                    }

                    switch (s.Table)
                    {
                        // Exact match: only errors whose code equals the configured ErrorCode are
                        // kept.
                        case "kzj_bj_rcjdj":
                            // Each check's errors are kept under its own table name.
                            GlobalQingBiao.gDate.DicQDDataErrors[s.Table] = lstErrors.Where(x => x.ErrorCode == bsjcSqlInfo.ErrorCode).ToList();
                            Log.Write2LogFiles("检查项错误数据获取完成");
                            break;
                        // Loads bill items and, when configured, measure items into both the
                        // static lists and the global list. AddRange appends to whatever the
                        // global list already holds, and the result is then narrowed by the filter
                        // below.
                        case "ztbqb_bsjc":
                            dt = GetDataTable(db, bsjcSqlInfo.Sql);
                            LstQDTBQingDan = DatabTableToList<QD_TB_QingDan>(dt);
                            GlobalQingBiao.gDate.listQDTBQingDan.AddRange(LstQDTBQingDan);

                            bsjcSqlInfo = GetBsjcSqlInfo("ztbqb_csf");
                            if (bsjcSqlInfo != null)
                            {
                                dt = GetDataTable(db, bsjcSqlInfo.Sql);
                                LstQDCsfQingDan = DatabTableToList<QD_TB_QingDan>(dt);

                                GlobalQingBiao.gDate.listQDTBQingDan.AddRange(LstQDCsfQingDan);
                            }

                            // The filter keeps only rows with zero Dj and an empty DanWeiGuid, and
                            // it builds a new list. LstQDTBQingDan and LstQDCsfQingDan are
                            // separate lists, so they keep the BD001 and priced rows the
                            // comparison methods rely on.
                            GlobalQingBiao.gDate.listQDTBQingDan = GlobalQingBiao.gDate.listQDTBQingDan.Where(x => x.Dj == Decimal.Zero && x.DanWeiGuid == "").ToList();

                            // The four result lists are recreated first because
                            // GetQingBiaoLaborUnitPrice appends without clearing. listKzjBj_CsfDj
                            // is not recreated here and must already exist, since
                            // GetQingBiaoCSZongHeUnitPrice only clears it. Each of the five calls
                            // catches its own errors, so one failing does not stop the others, and
                            // IsKzj is set regardless.
                            if (IsShowKzj)
                            {
                                GlobalQingBiao.gDate.listKzjBj_TbZj = new List<string>();
                                GlobalQingBiao.gDate.listKzjBj_CsfHj = new List<string>();
                                GlobalQingBiao.gDate.listKzjBj_TbDj = new List<QingBiao_Data_KzjBj_TbDj>();
                                GlobalQingBiao.gDate.listKzjBj_RcjDj = new List<QingBiao_Data_KzjBj_RcjDj>();

                                GetQingBiaoTbZj(db);
                                GetQingBiaoZongHeUnitPrice(db);
                                GetQingBiaoLaborUnitPrice(db);
                                GetQingBiaoCSZongHeUnitPrice(db);
                                GetQingBiaoCsfHj(db);

                                GlobalQingBiao.gPro.IsKzj = true;
                            }
                            Log.Write2LogFiles("清单数据获取完成");
                            break;
                        case "kzj_bj_machines":
                            GlobalQingBiao.gDate.DicQDDataErrors[s.Table] = lstErrors.Where(x => x.ErrorCode == bsjcSqlInfo.ErrorCode).ToList();
                            Log.Write2LogFiles("检查项错误数据获取完成");
                            break;
                        case "zbcode_016":
                            // Measure-item bills are mapped with the shared mapper and replace,
                            // rather than extend, listQDCsXmQingDan.
                            dt = GetDataTable(db, bsjcSqlInfo.Sql);
                            GlobalQingBiao.gDate.listQDCsXmQingDan = OldQingBiaoDataHelper.DatabTableToList<QD_CsXm_QingDan>(dt);
                            Log.Write2LogFiles("措施项目清单数据获取完成");
                            break;
                        case "kzj_bj_cljgsbgzbz":
                            GlobalQingBiao.gDate.DicQDDataErrors[s.Table] = lstErrors.Where(x => x.ErrorCode == bsjcSqlInfo.ErrorCode).ToList();
                            Log.Write2LogFiles("检查项错误数据获取完成");
                            break;
                        case "kzj_bj_tjgsjsb_iscontainscbs":
                            // Substring match: keeps errors whose code appears anywhere inside the
                            // configured ErrorCode string and whose IsOK is 0. The null test must
                            // come first, because string.Contains throws on a null argument.
                            GlobalQingBiao.gDate.DicQDDataErrors[s.Table] = lstErrors.Where(x => x.ErrorCode != null && bsjcSqlInfo.ErrorCode.Contains(x.ErrorCode) && x.IsOK == 0).ToList();
                            Log.Write2LogFiles("检查项错误数据获取完成");
                            break;
                        case "bidding_008_v15":
                            // Prefix match: an error belongs to this check when its code starts
                            // with the configured code. Null codes are excluded before StartsWith
                            // is called.
                            GlobalQingBiao.gDate.DicQDDataErrors[s.Table] = lstErrors.Where(x => x.ErrorCode != null && x.ErrorCode.StartsWith(bsjcSqlInfo.ErrorCode)).ToList();
                            Log.Write2LogFiles("检查项错误数据获取完成");
                            break;
                        // A table without a case loads nothing and writes no log line.
                        default:
                            continue;
                    }
                }
            }
            catch (Exception ex)
            {
                // The caller gets no exception, so partly filled global lists are the only sign
                // that the load failed.
                Log.Write2LogFiles("方法GetKeyCodeDate（）" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Rebuilds the tender summary in gTbtz_Qdxx. Header fields come from the QingBiaoZBTZ
        /// query, which is skipped for area code 650000, and one message row is added per record of
        /// the QingBiaoCSF query. A missing configuration or any read failure lands in the catch,
        /// which sets every header field to "错误"; rows already added to the message list stay.
        /// </summary>
        public static void BiddingFeature(DBOperateBase _db)
        {
            try
            {

                #region 清单信息
                // The summary object is created before anything can throw, so the catch block can
                // always write the error markers into it.
                GlobalQingBiao.gDate.gTbtz_Qdxx = new QingBiao_Data_TbTz_Qdxx();
                GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage = new List<QingBiao_Data_TbTz_QingDanMessage>();

                #region 主要信息
                //工程名称
                GlobalQingBiao.gDate.gTbtz_Qdxx.qdxmmc = "";
                GlobalQingBiao.gDate.gTbtz_Qdxx.qdzbdl = "";
                // For area 650000 these defaults are final, including the placeholder unit name.
                GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbdw = "示例单位";
                GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbzj = "";
                GlobalQingBiao.gDate.gTbtz_Qdxx.qdbdbm = "";

                QingBiao_Sql_TBTZ sqlInfo = null;
                DataTable dtQingDanInfo = null;

                if (GlobalQingBiao.gPro.AreaCode != "650000")
                {
                    sqlInfo = GetTbtzSqlInfo("QingBiaoZBTZ");
                    if (sqlInfo == null)
                        throw new Exception("配置库参数无清单招标投标获取招标人SQL配置");

                    // Expected result shape: column 0 holds the item name, column 1 the project
                    // name (read from the first row only) and column 2 the value. Rows with other
                    // item names are ignored, and if an item name repeats, the last row wins.
                    dtQingDanInfo = GetDataTable(_db, sqlInfo.Sql);
                    if (dtQingDanInfo.Rows.Count > 0)
                    {
                        GlobalQingBiao.gDate.gTbtz_Qdxx.qdxmmc = dtQingDanInfo.Rows[0][1].ToString();
                        for (int i = 0; i < dtQingDanInfo.Rows.Count; i++)
                        {
                            string itemName = dtQingDanInfo.Rows[i][0].ToString();
                            if (itemName == "投标总价")
                                GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbzj = dtQingDanInfo.Rows[i][2].ToString();
                            else if (itemName == "招标代理")
                                GlobalQingBiao.gDate.gTbtz_Qdxx.qdzbdl = dtQingDanInfo.Rows[i][2].ToString();
                            else if (itemName == "投标单位")
                                GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbdw = dtQingDanInfo.Rows[i][2].ToString();
                        }
                    }
                    else
                    {
                        // When the query returns no rows, all four fields are cleared, including
                        // the placeholder unit name.
                        GlobalQingBiao.gDate.gTbtz_Qdxx.qdxmmc = "";
                        GlobalQingBiao.gDate.gTbtz_Qdxx.qdzbdl = "";
                        GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbdw = "";
                        GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbzj = "";
                    }
                    GlobalQingBiao.gDate.gTbtz_Qdxx.qdbdbm = "";
                }
                #endregion

                #region 清单明细信息

                sqlInfo = GetTbtzSqlInfo("QingBiaoCSF");
                if (sqlInfo == null)
                    throw new Exception("配置库中参数无清单招标投标获取措施费SQL配置");

                // Each row's first four columns map in order to DwgcNo, Dwgc, Qdjmssh and
                // MachineMac. A result with fewer than four columns raises
                // IndexOutOfRangeException, which is handled by the catch.
                dtQingDanInfo = GetDataTable(_db, sqlInfo.Sql);

                QingBiao_Data_TbTz_QingDanMessage qdMessage = null;
                int dtCount = dtQingDanInfo.Rows.Count - 1;

                for (int i = 0; i <= dtCount; i++)
                {                    
                    qdMessage = new QingBiao_Data_TbTz_QingDanMessage();
                    // Xh is the 1-based position in the result, so the third row gets 3.
                    qdMessage.Xh = (i + 1);
                    qdMessage.DwgcNo = dtQingDanInfo.Rows[i][0].ToString(); //序号
                    qdMessage.Dwgc = dtQingDanInfo.Rows[i][1].ToString();   //工程名称
                    qdMessage.Qdjmssh = dtQingDanInfo.Rows[i][2].ToString();  //项目特征
                    qdMessage.MachineMac =  dtQingDanInfo.Rows[i][3].ToString(); //扩展字段
                    GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage.Add(qdMessage);
                }


                #endregion
                #endregion
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("方法GetQingDanTbZbMsg（）" + ex.Message + Environment.NewLine + ex.StackTrace);
                GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbdw = "错误";
                GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbzj = "错误";
                GlobalQingBiao.gDate.gTbtz_Qdxx.qdzbdl = "错误";
                GlobalQingBiao.gDate.gTbtz_Qdxx.qdbdbm = "错误";
                GlobalQingBiao.gDate.gTbtz_Qdxx.qdxmmc = "错误";
            }
        }

        /// <summary>
        /// Fills listKzjBj_TbZj with the raw column-1 values of the TBZJHJ query, followed by the
        /// relative difference between the bid total and the base total. Example: a TBZJ row of
        /// 1100 followed by a second row of 1000 yields ["1100", "1000", "0.10"].
        /// </summary>
        public static void GetQingBiaoTbZj(DBOperateBase _db)
        {
            try
            {
                GlobalQingBiao.gDate.listKzjBj_TbZj.Clear();

                var sqlInfo = GetKzjSqlInfo("TBZJHJ");
                if (sqlInfo == null)
                    throw new Exception("配置库参数无清单招标投标获取清单总价SQL配置");
                // string.Format with an empty argument array turns doubled braces in the
                // configured SQL into single ones. A placeholder such as {0} would throw
                // FormatException and end up in the catch.
                var dt = GetDataTable(_db, string.Format(sqlInfo.Sql, new object[0]));

                double dBase = 0;
                double dSelect = 0;
                int dtCount = dt.Rows.Count - 1;
                // The loop reads back fixed positions 0 and 1 rather than row i, so the query must
                // return the TBZJ row first and the base row second. If the first row is not TBZJ,
                // index 1 does not exist yet, and the exception is logged with the list half
                // filled.
                for (int i = 0; i <= dtCount; i++)
                {
                    GlobalQingBiao.gDate.listKzjBj_TbZj.Add(dt.Rows[i][1].ToString());
                    if (dt.Rows[i][0].ToString() == "TBZJ")
                    {
                        if (!string.IsNullOrEmpty(GlobalQingBiao.gDate.listKzjBj_TbZj[0]))
                            dSelect = Convert.ToDouble(GlobalQingBiao.gDate.listKzjBj_TbZj[0]);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(GlobalQingBiao.gDate.listKzjBj_TbZj[1]))
                            dBase = Convert.ToDouble(GlobalQingBiao.gDate.listKzjBj_TbZj[1]);
                    }
                }

                // A zero or empty base gives an empty third entry instead of a division by zero.
                // Otherwise, for example, (1100 - 1000) / 1000 = 0.1 is stored as "0.10".
                if (dBase == 0)
                {
                    GlobalQingBiao.gDate.listKzjBj_TbZj.Add(string.Empty);
                }
                else
                {
                    var result = ((dSelect - dBase) / dBase).ToString("f2");
                    GlobalQingBiao.gDate.listKzjBj_TbZj.Add(result);
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("方法GetTbtzQuotedPrice（）" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Builds one comparison row per bill item with an empty DanWeiGuid, numbered from 1, with
        /// Dj as the bid unit price, then takes BD001 rows with the same Bh as the reference. It
        /// reads the static LstQDTBQingDan, so it must run after GetQingBiaoDate's ztbqb_bsjc case;
        /// a null list throws and is only logged.
        /// </summary>
        public static void GetQingBiaoZongHeUnitPrice(DBOperateBase _db)
        {
            try
            {
                GlobalQingBiao.gDate.listKzjBj_TbDj.Clear();

                int j = 1;
                if (LstQDTBQingDan.Count > 0)
                {
                    LstQDTBQingDan.Where(x => x.DanWeiGuid == "").ToList().ForEach(f =>
                    {
                        List<QingBiao_Data_KzjBj_TbDj> list = GlobalQingBiao.gDate.listKzjBj_TbDj;
                        QingBiao_Data_KzjBj_TbDj qingBiaoData_KzjBj_TbDj = new QingBiao_Data_KzjBj_TbDj();
                        qingBiaoData_KzjBj_TbDj.DanWeiGCName = f.DanWeiGCName;
                        qingBiaoData_KzjBj_TbDj.DanWeiGCNO = f.DanWeiGCNo;
                        qingBiaoData_KzjBj_TbDj.QingDanName = f.Mc;
                        qingBiaoData_KzjBj_TbDj.QingDanNO = f.Bh;
                        qingBiaoData_KzjBj_TbDj.Row_ID = j++;
                        qingBiaoData_KzjBj_TbDj.XiangMuTZ = f.Xmtz;
                        qingBiaoData_KzjBj_TbDj.ZongHeUnitPrice = ((decimal)f.Dj).ToString();
                        list.Add(qingBiaoData_KzjBj_TbDj);
                    });

                    // Matching is by Bh alone, so one BD001 row updates every comparison row with
                    // that number across all unit projects, and a later BD001 row with the same Bh
                    // overwrites an earlier one. The deviation has four decimals: 105 against 100
                    // gives "0.0500", and a zero reference gives "0".
                    LstQDTBQingDan.Where(x => x.DanWeiGuid == "BD001").ToList().ForEach(s =>
                    {
                        GlobalQingBiao.gDate.listKzjBj_TbDj.ForEach(f =>
                        {
                            if (f.QingDanNO == s.Bh)
                            {
                                f.ZongHeTotalPrice = string.IsNullOrEmpty(Convert.ToString(s.Dj)) ? "0" : Convert.ToString(s.Dj);
                                f.ShowUnitPercent = Convert.ToDouble(f.ZongHeTotalPrice) == 0.0 ? "0" : ((Convert.ToDouble(f.ZongHeUnitPrice) - Convert.ToDouble(f.ZongHeTotalPrice)) / Convert.ToDouble(f.ZongHeTotalPrice)).ToString("f4");
                            }
                        });
                    });

                    // Rows that found no BD001 match get an empty ShowUnitPercent instead of null.
                    GlobalQingBiao.gDate.listKzjBj_TbDj.Where(x => string.IsNullOrEmpty(x.ShowUnitPercent)).ToList()
                        .ForEach(x =>
                        {
                            x.ShowUnitPercent = "";
                        });
                }

            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("方法GetQingBiaoZongHeUnitPrice（）" + ex.Message + Environment.NewLine + ex.StackTrace);
            }

        }


        /// <summary>
        /// Compares the labor, machine, material and overhead parts of each bid item (empty
        /// DanWeiGuid and BiaoDuanGuid) with the BD001 row that has the same Bh and DanWeiGCNo. It
        /// appends to listKzjBj_RcjDj without clearing, so the caller must supply a fresh list.
        /// </summary>
        public static void GetQingBiaoLaborUnitPrice(DBOperateBase _db)
        {
            try
            {
                List<QD_TB_QingDan> listQDTBQingDan = new List<QD_TB_QingDan>();
                LstQDTBQingDan.ForEach((x) =>
                {
                    if (x.DanWeiGuid == "" && x.BiaoDuanGuid == "")
                    {
                        listQDTBQingDan.Add(x);
                    }
                });


                // The four costs are stored as strings here and parsed back in the comparison loop
                // below.
                listQDTBQingDan.ForEach(s =>
                {
                    List<QingBiao_Data_KzjBj_RcjDj> listKzjBj_RcjDj = GlobalQingBiao.gDate.listKzjBj_RcjDj;
                    QingBiao_Data_KzjBj_RcjDj item = new QingBiao_Data_KzjBj_RcjDj();
                    item.DanWeiGCName = s.DanWeiGCName;
                    item.DanWeiGCNO = s.DanWeiGCNo;
                    item.QingDanName = s.Mc;
                    item.QingDanNO = s.Bh;
                    item.XiangMuTZ = s.Xmtz;
                    item.LaborUnitPrice = Convert.ToString(s.Rgf);
                    item.MaterialUnitPrice = Convert.ToString(s.Clf);
                    item.MachineUnitPrice = Convert.ToString(s.Jxf);
                    item.OverheadUnitPrice = Convert.ToString(s.Glf);
                    listKzjBj_RcjDj.Add(item);
                });


                List<QD_TB_QingDan> LstQDTBQingDanBD001 = new List<QD_TB_QingDan>();
                LstQDTBQingDan.ForEach((x) =>
                {
                    if (x.DanWeiGuid == "BD001" && x.BiaoDuanGuid == "")
                        LstQDTBQingDanBD001.Add(x);
                });

                // Only the first BD001 row for a given Bh and unit-project number is used. With no
                // match, all four references are 0.
                foreach (var item in GlobalQingBiao.gDate.listKzjBj_RcjDj)
                {
                    QD_TB_QingDan qingDanBD001 = LstQDTBQingDanBD001.FirstOrDefault(o => o.Bh == item.QingDanNO && o.DanWeiGCNo == item.DanWeiGCNO);

                    double laborPrice = Convert.ToDouble(string.IsNullOrEmpty(item.LaborUnitPrice) ? "0" : item.LaborUnitPrice);
                    double machinePrice = Convert.ToDouble(string.IsNullOrEmpty(item.MachineUnitPrice) ? "0" : item.MachineUnitPrice);
                    double materialPrice = Convert.ToDouble(string.IsNullOrEmpty(item.MaterialUnitPrice) ? "0" : item.MaterialUnitPrice);
                    double overheadPrice = Convert.ToDouble(string.IsNullOrEmpty(item.OverheadUnitPrice) ? "0" : item.OverheadUnitPrice);

                    //人工合计
                    double rgf = Convert.ToDouble(qingDanBD001 == null ? "0" : qingDanBD001.Rgf.ToString());
                    //机械合计
                    double jxf = Convert.ToDouble(qingDanBD001 == null ? "0" : qingDanBD001.Jxf.ToString());
                    //材料合计
                    double clf = Convert.ToDouble(qingDanBD001 == null ? "0" : qingDanBD001.Clf.ToString());
                    //管理合计
                    double glf = Convert.ToDouble(qingDanBD001 == null ? "0" : qingDanBD001.Glf.ToString());

                    // Each Show field gets the deviation with four decimals: labor 120 against a
                    // reference of 100 gives (120 - 100) / 100 = 0.2, shown as "0.2000". A zero or
                    // missing reference gives "".
                    item.ShowLaborUnitPrice = rgf == 0.0 ? "" : ((laborPrice - rgf) / rgf).ToString("f4");
                    item.ShowMachineUnitPrice = jxf == 0.0 ? "" : ((machinePrice - jxf) / jxf).ToString("f4");
                    item.ShowMaterialUnitPrice = clf == 0.0 ? "" : ((materialPrice - clf) / clf).ToString("f4");
                    item.ShowOverheadUnitPrice = glf == 0.0 ? "" : ((overheadPrice - glf) / glf).ToString("f4");

                    // The price fields are then overwritten with the same ratios unformatted
                    // ("0.2" in the example), so after this loop they hold deviations, not prices.
                    item.LaborUnitPrice = rgf == 0.0 ? "" : Convert.ToString((laborPrice - rgf) / rgf);
                    item.MachineUnitPrice = jxf == 0.0 ? "" : Convert.ToString((machinePrice - jxf) / jxf);
                    item.MaterialUnitPrice = clf == 0.0 ? "" : Convert.ToString((materialPrice - clf) / clf);
                    item.OverheadUnitPrice = glf == 0.0 ? "" : Convert.ToString((overheadPrice - glf) / glf);


                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("方法GetQingBiaoLaborUnitPrice（）" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }


        /// <summary>
        /// Runs the same comparison for measure items from LstQDCsfQingDan, limited to rows whose
        /// JjcxId is "1". Rows with an empty DanWeiGuid become listKzjBj_CsfDj entries numbered
        /// from 1, and BD001 rows with the same Bh supply the reference. It clears but never
        /// creates listKzjBj_CsfDj, so that list must already exist; a null LstQDCsfQingDan throws
        /// and is only logged.
        /// </summary>
        public static void GetQingBiaoCSZongHeUnitPrice(DBOperateBase _db)
        {
            try
            {
                GlobalQingBiao.gDate.listKzjBj_CsfDj.Clear();
                int num = 1;
                foreach (var item in LstQDCsfQingDan)
                {
                    if (item.DanWeiGuid != "" || item.JjcxId != "1")
                        continue;

                    QingBiao_Data_KzjBj_CsfDj csfDj = new QingBiao_Data_KzjBj_CsfDj();
                    csfDj.DanWeiGCName = item.DanWeiGCName;
                    csfDj.DanWeiGCNO = item.DanWeiGCNo;
                    csfDj.MeasureItemName = item.Mc;
                    csfDj.MeasureItemId = item.Bh;
                    csfDj.Row_ID = num++;
                    csfDj.Xmtz = item.Xmtz;
                    csfDj.ZongHeUnitPrice = (double)item.Dj;
                    
                    GlobalQingBiao.gDate.listKzjBj_CsfDj.Add(csfDj);
                }


                // As for bill items, matching uses Bh only and the last matching BD001 row wins.
                // 80 against 100 gives "-0.2000", and a zero reference gives "0". Rows without a
                // match keep their initial ZongHeTotalPrice and ShowUnitPercent.
                foreach (var item in LstQDCsfQingDan)
                {
                    if (item.DanWeiGuid == "BD001" && item.JjcxId == "1")
                    {
                        foreach (var item2 in GlobalQingBiao.gDate.listKzjBj_CsfDj)
                        {
                            if (item2.MeasureItemId == item.Bh)
                            {
                                item2.ZongHeTotalPrice = (double)item.Dj;
                                item2.ShowUnitPercent = ((item2.ZongHeTotalPrice == 0.0) ? "0" : (((item2.ZongHeUnitPrice - item2.ZongHeTotalPrice) / item2.ZongHeTotalPrice).ToString("f4")));
                            }
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("方法GetCSFQingBiaoZongHeUnitPrice（）" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Sums column 1 of the NewCSFHJ query into two totals: rows labelled TBCSF form the bid
        /// total, and all other rows form the reference total. The list ends as [bid total,
        /// reference total, deviation with two decimals]. For example, TBCSF rows of 50 and 30
        /// against a reference of 100 give "80", "100", "-0.20"; a zero reference gives an empty
        /// third entry.
        /// </summary>
        public static void GetQingBiaoCsfHj(DBOperateBase _db)
        {
            try
            {
                GlobalQingBiao.gDate.listKzjBj_CsfHj.Clear();

                var sqlInfo = GetKzjSqlInfo("NewCSFHJ");

                if (sqlInfo == null)
                    throw new Exception("配置库参数无措施费清单招标投标获取措施费项目合价SQL配置");

                var dt = GetDataTable(_db, sqlInfo.Sql);
                double dSum = 0;
                double dSum2 = 0;
                int dtCount = dt.Rows.Count - 1;

                for (int i = 0; i <= dtCount; i++)
                {
                    if (dt.Rows[i][0].ToString() == "TBCSF")
                        dSum2 += Convert.ToDouble(dt.Rows[i][1].ToString());
                    else
                        dSum += Convert.ToDouble(dt.Rows[i][1].ToString());
                }

                GlobalQingBiao.gDate.listKzjBj_CsfHj.Add(dSum2.ToString());
                GlobalQingBiao.gDate.listKzjBj_CsfHj.Add(dSum.ToString());

                if (dSum == 0)
                {
                    GlobalQingBiao.gDate.listKzjBj_CsfHj.Add(string.Empty);
                }
                else
                {
                    var result = ((dSum2 - dSum) / dSum).ToString("f2");
                    GlobalQingBiao.gDate.listKzjBj_CsfHj.Add(result);
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("方法GetQingBiaoCsfHj（）" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs a query on the SQLite connection held by db with a 600-second command timeout and
        /// returns the whole result as a DataTable. The cast fails if db.Connection is not a
        /// SQLiteConnection. If Fill throws, CloseConn is not reached and the exception goes to the
        /// caller.
        /// </summary>
        public static DataTable GetDataTable(DBOperateBase db, string sql)
        {
            SQLiteDataAdapter helper = new SQLiteDataAdapter(sql, (SQLiteConnection)db.Connection);
            helper.SelectCommand.CommandTimeout = 600;
            DataTable dataTable = new DataTable();
            helper.Fill(dataTable);
            db.CloseConn();
            return dataTable;
        }

        /// <summary>
        /// Maps rows to new TResult objects, matching public property names to column names once,
        /// before the row loop. Columns without a property and properties without a column are
        /// ignored, and DBNull leaves a property at the value new TResult() gave it. Values go to
        /// SetValue unchanged, so a column type that reflection cannot assign to the property's
        /// type throws ArgumentException.
        /// </summary>
        public static List<TResult> DatabTableToList<TResult>(DataTable dt) where TResult : class, new()
        {

            var tList = new List<TResult>();

            var prlist = new List<PropertyInfo>();
            Array.ForEach(typeof(TResult).GetProperties(), p => { if (dt.Columns.IndexOf(p.Name) != -1) prlist.Add(p); });
            foreach (DataRow row in dt.Rows)
            {
                var ob = new TResult();
                prlist.ForEach(p => { if (row[p.Name] != DBNull.Value) p.SetValue(ob, row[p.Name], null); });
                tList.Add(ob);
            }

            return tList;
        }


        public NewQingBiaoDataHelper()
        {
        }
    }

}
