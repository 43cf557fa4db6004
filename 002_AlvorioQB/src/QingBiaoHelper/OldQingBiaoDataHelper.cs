using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// 旧版清标结果读取（NewQingBiaoDataHelper 的孪生：数据库为插件导入的SQLite库，Sql取自 gSql.oldCheckSql）
    /// </summary>
    public class OldQingBiaoDataHelper
    {
        private static List<QD_TB_QingDan> LstQDTBQingDan = new List<QD_TB_QingDan>();

        public static QingBiao_Sql_BSJC GetBsjcSqlInfo(string tableName)
        {
            return Pick(GlobalQingBiao.gSql.oldCheckSql.listNewCheckSqlBsjc.Where(k => k.Table == tableName), k => k.XiaQu);
        }

        public static QingBiao_Sql_KZJ GetKzjSqlInfo(string type)
        {
            return Pick(GlobalQingBiao.gSql.oldCheckSql.listNewCheckSqlKzj.Where(k => k.Type == type), k => k.XiaQu);
        }

        public static QingBiao_Sql_TBTZ GetTbtzSqlInfo(string type)
        {
            return Pick(GlobalQingBiao.gSql.oldCheckSql.listNewCheckSqlTbtz.Where(k => k.Type == type), k => k.XiaQu);
        }

        /// <summary>
        /// 先按本项目地区，再按省份取第一条配置
        /// </summary>
        private static T Pick<T>(IEnumerable<T> list, Func<T, string> xiaQu) where T : class
        {
            return list.FirstOrDefault(k => xiaQu(k).Contains(GlobalQingBiao.gPro.AreaCode))
                ?? list.FirstOrDefault(k => xiaQu(k).Contains(AreaCodeHelper.GetApplicationAreaProvinceCode()));
        }

        /// <summary>
        /// 各检查项的错误数据：按检查项表名存入 gDate.DicQDDataErrors；清单数据存入 listQDTBQingDan
        /// </summary>
        public static void GetQingBiaoDate(Database db, string areaCode)
        {
            foreach (var s in GlobalQingBiao.gSet.showDQCheckInfo.Where(f => f.IsVisibility))
            {
                QingBiao_Sql_BSJC sqlInfo = GetBsjcSqlInfo(s.Table);
                if (sqlInfo == null)
                {
                    Log.Write2LogFiles("检查项【" + s.Mc + "】在配置库中无SQL配置");
                    continue;
                }
                DataTable dt = GetDataTable(db, sqlInfo.Sql);
                if (s.Table == "ztbqb_bsjc")
                {
                    LstQDTBQingDan = DatabTableToList<QD_TB_QingDan>(dt);
                    GlobalQingBiao.gDate.listQDTBQingDan = LstQDTBQingDan.Where(x => x.DanWeiGuid == "").ToList();
                    continue;
                }
                GlobalQingBiao.gDate.DicQDDataErrors[s.Table] = DatabTableToList<QD_Data_Errors>(dt);
            }
        }

        /// <summary>
        /// 投标总价与控制价总价及偏差（投标、控制价、偏差）
        /// </summary>
        public static void GetQingBiaoTbZj(Database db, string areaCode)
        {
            GlobalQingBiao.gDate.listKzjBj_TbZj = SumAndDeviation(db, "TBZJHJ", "TBZJ");
        }

        /// <summary>
        /// 投标措施费合价与控制价措施费合价及偏差
        /// </summary>
        public static void GetQingBiaoCsfHj(Database db, DbConnection conn, string areaCode)
        {
            GlobalQingBiao.gDate.listKzjBj_CsfHj = SumAndDeviation(db, "NewCSFHJ", "TBCSF");
        }

        private static List<string> SumAndDeviation(Database db, string sqlType, string tbFlag)
        {
            List<string> result = new List<string>();
            try
            {
                QingBiao_Sql_KZJ sqlInfo = GetKzjSqlInfo(sqlType);
                if (sqlInfo == null)
                {
                    throw new Exception("配置库参数无" + sqlType + "的SQL配置");
                }
                double tb = 0, kzj = 0;
                foreach (DataRow row in GetDataTable(db, sqlInfo.Sql).Rows)
                {
                    if (row[0].ToString() == tbFlag)
                        tb += Convert.ToDouble(row[1]);
                    else
                        kzj += Convert.ToDouble(row[1]);
                }
                result.Add(tb.ToString());
                result.Add(kzj.ToString());
                result.Add(kzj == 0 ? string.Empty : ((tb - kzj) / kzj).ToString("f2"));
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("方法SumAndDeviation（）" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// 清单综合单价与控制价（DanWeiGuid 为 "BD001" 的行）比较
        /// </summary>
        public static void GetQingBiaoZongHeUnitPrice(Database db)
        {
            GlobalQingBiao.gDate.listKzjBj_TbDj.Clear();
            long rowId = 1;
            foreach (var f in LstQDTBQingDan.Where(x => x.DanWeiGuid == ""))
            {
                QD_TB_QingDan kzj = LstQDTBQingDan.FirstOrDefault(x => x.DanWeiGuid == "BD001" && x.Bh == f.Bh);
                GlobalQingBiao.gDate.listKzjBj_TbDj.Add(new QingBiao_Data_KzjBj_TbDj()
                {
                    Row_ID = rowId++,
                    DanWeiGCName = f.DanWeiGCName,
                    DanWeiGCNO = f.DanWeiGCNo,
                    QingDanName = f.Mc,
                    QingDanNO = f.Bh,
                    XiangMuTZ = f.Xmtz,
                    ZongHeUnitPrice = f.Dj.ToString(),
                    ZongHeTotalPrice = kzj == null ? "" : kzj.Dj.ToString(),
                    ShowUnitPercent = kzj == null ? "" : (kzj.Dj == 0 ? "0" : ((f.Dj - kzj.Dj) / kzj.Dj).ToString("f4"))
                });
            }
        }

        /// <summary>
        /// 措施项目综合单价与控制价比较（JjcxId 为 "1" 的行）
        /// </summary>
        public static void GetQingBiaoCSZongHeUnitPrice(Database db)
        {
            GlobalQingBiao.gDate.listKzjBj_CsfDj.Clear();
            long rowId = 1;
            foreach (var f in LstQDTBQingDan.Where(x => x.DanWeiGuid == "" && x.JjcxId == "1"))
            {
                QD_TB_QingDan kzj = LstQDTBQingDan.FirstOrDefault(x => x.DanWeiGuid == "BD001" && x.JjcxId == "1" && x.Bh == f.Bh);
                QingBiao_Data_KzjBj_CsfDj item = new QingBiao_Data_KzjBj_CsfDj()
                {
                    Row_ID = rowId++,
                    DanWeiGCName = f.DanWeiGCName,
                    DanWeiGCNO = f.DanWeiGCNo,
                    MeasureItemName = f.Mc,
                    MeasureItemId = f.Bh,
                    Xmtz = f.Xmtz,
                    ZongHeUnitPrice = (double)f.Dj
                };
                if (kzj != null)
                {
                    item.ZongHeTotalPrice = (double)kzj.Dj;
                    item.ShowUnitPercent = item.ZongHeTotalPrice == 0.0 ? "0" : ((item.ZongHeUnitPrice - item.ZongHeTotalPrice) / item.ZongHeTotalPrice).ToString("f4");
                }
                GlobalQingBiao.gDate.listKzjBj_CsfDj.Add(item);
            }
        }

        public static DataTable GetDataTable(Database db, string sql)
        {
            return db.ExecuteDataSet(CommandType.Text, sql).Tables[0];
        }

        /// <summary>
        /// 按列名与属性名对应，把表转为对象列表（即 NewQingBiaoDataHelper.DatabTableToList）
        /// </summary>
        public static List<TResult> DatabTableToList<TResult>(DataTable dt) where TResult : class, new()
        {
            return NewQingBiaoDataHelper.DatabTableToList<TResult>(dt);
        }
    }
}
