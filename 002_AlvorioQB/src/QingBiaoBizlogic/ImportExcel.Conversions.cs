/*
 * Reshapes records into other forms: math-error records become QingBiao_Pro objects, and
 * PMProjectEntity lists become a DataTable. Old2New gets its columns from SetZhao_DtTitle, so both
 * must use the same column names.
 */
using System;
using System.Collections.Generic;
using Alvorio.QB.QingBiaoModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using DataBaseInterFace;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.QB.QingBiaoHelper;


namespace Alvorio.QB.QingBiaoBizlogic
{
    public partial class ImportExcel
    {
        /// <summary>
        /// Builds one QingBiao_Pro per error record, keeping input order; an empty list gives an
        /// empty result.
        /// </summary>
        public static List<Alvorio.QB.QingBiaoModel.QingBiao_Pro> GetRCJProListByCheckPoint(List<Alvorio.QB.QingBiaoModel.QingBiao_Date_MathErrors> Math)
        {

            List<Alvorio.QB.QingBiaoModel.QingBiao_Pro> list = new List<QingBiao_Pro>();
            foreach (QingBiao_Date_MathErrors errors in Math)
            {
                Alvorio.QB.QingBiaoModel.QingBiao_Pro pro = new QingBiao_Pro();
                pro.UnitCode = errors.DanWeiGCNo;
                pro.UnitName = errors.DanWeiGCName;
                // The Formula text is carried over as the error message.
                pro.ErrorMsg = errors.Formula;
                pro.ErrorDW = errors.ErrorDW;
                pro.TSXX = errors.TSXX;
                // TotalPrice becomes ClientPcTotalMoney, while CalTotalPrice is copied beside it,
                // so both totals travel together.
                pro.ClientPcTotalMoney = errors.TotalPrice;
                pro.CalTotalPrice = errors.CalTotalPrice;

                list.Add(pro);
            }
            return list;

        }

        /// <summary>
        /// 将之前的数据转为zhuaohizhouqi
        /// </summary>
        /// <param name="projectInfos"></param>
        /// <returns></returns>
        public static DataTable Old2New(List<PMProjectEntity> projectInfos)
        {
            // Each row key below must match a name added in SetZhao_DtTitle, or indexing the row
            // throws.
            DataTable dt = SetZhao_DtTitle();
            foreach (var projectInfo in projectInfos)
            {
                DataRow dr = dt.NewRow();
                dr["Xu"] = projectInfo.Xu;
                dr["ProjectName"] = projectInfo.ProjectName;
                dr["PMName"] = projectInfo.PMName;
                // The ZhongBiaoDate value fills the TBDate column.
                dr["TBDate"] = projectInfo.ZhongBiaoDate;
                dr["PubDate"] = projectInfo.PubDate;
                // The Price column takes the descriptive ZhongBiaoMoneyDes value.
                dr["Price"] = projectInfo.ZhongBiaoMoneyDes;
                dr["GongQi"] = projectInfo.GongQi;
                dr["AreaName"] = projectInfo.AreaName;
                dt.Rows.Add(dr);
            }

            return dt;
        }
        /// <summary>
        /// Returns an empty table with eight columns added without a type, so each defaults to
        /// string.
        /// </summary>
        public static DataTable SetZhao_DtTitle()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Xu");
            dt.Columns.Add("ProjectName");
            dt.Columns.Add("PMName");
            dt.Columns.Add("TBDate");
            dt.Columns.Add("PubDate");
            dt.Columns.Add("Price");
            dt.Columns.Add("GongQi");
            dt.Columns.Add("AreaName");

            return dt;
        }

    }
}
