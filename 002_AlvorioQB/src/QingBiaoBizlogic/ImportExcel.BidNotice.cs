/*
 * Builds DataTables from the data held in QingBiao_Date.Current for Excel export: one lists
 * project manager certificate details, another lays out a bid notice listing. GetTBTZExcel uses
 * ExcelTB_Type to choose which table to build, then adds it to the shared DataSet ds. The listing
 * path casts Current to QingBiao_Data_TbTz_Qdxx on every access. Failures are written to the log
 * and shown in a warning dialog instead of being thrown to the caller.
 */
using System;
using System.Data;
using Alvorio.QB.QingBiaoModel;
using Alvorio.CommonUI.Forms;

namespace Alvorio.QB.QingBiaoBizlogic
{
    public partial class ImportExcel
    {
        /// <summary>
        /// 下载项目经理证书报名表excel
        /// </summary>
        /// <returns></returns>
        public DataTable Sheet_xmjlzj()
        {
            // Each entry in listPMProject becomes one row, in list order. Cells are addressed by
            // column label, so the label strings must match exactly, including the full-width
            // colon. An empty list gives eight columns and no rows.
            DataTable dt = new DataTable();
            dt.TableName = "xmjlzj";
            dt.Columns.Add("姓 名：", typeof(string));
            dt.Columns.Add("性 别：", typeof(string));
            dt.Columns.Add("民 族：", typeof(string));
            dt.Columns.Add("计算机等级：", typeof(string));
            dt.Columns.Add("毕业院校：", typeof(string));
            dt.Columns.Add("所学专业：", typeof(string));
            dt.Columns.Add("所获学历：", typeof(string));
            dt.Columns.Add("职称：", typeof(string));

            for (int i = 0; i < QingBiao_Date.Current.listPMProject.Count; i++)
            {
                DataRow dr = dt.NewRow();
                dr["姓 名："] = Convert.ToString(QingBiao_Date.Current.listPMProject[i].Name);
                dr["性 别："] = Convert.ToString(QingBiao_Date.Current.listPMProject[i].Sex);
                dr["民 族："] = Convert.ToString(QingBiao_Date.Current.listPMProject[i].Nation);
                dr["计算机等级："] = Convert.ToString(QingBiao_Date.Current.listPMProject[i].ITRank);
                dr["毕业院校："] = Convert.ToString(QingBiao_Date.Current.listPMProject[i].Gradschool);
                dr["所学专业："] = Convert.ToString(QingBiao_Date.Current.listPMProject[i].Major);
                dr["所获学历："] = Convert.ToString(QingBiao_Date.Current.listPMProject[i].Academic);
                dr["职称："] = Convert.ToString(QingBiao_Date.Current.listPMProject[i].ProTitle);
                dt.Rows.Add(dr);
            }
            return dt;
        }
        /// <summary>
        /// 导出投标通知书
        /// </summary>
        public void GetTBTZExcel()
        {
            try
            {
                DataTable dtBsxx;
                DataTable dtTbqdxx;
                // Only the type "标书信息" selects the bid document table. Otherwise the listing table
                // is added only when a header field is non-empty or the listing has items. These
                // are the same two tests Excel_Qdxx applies, so this path never adds an empty
                // listing table.
                if (ExcelTB_Type() == "标书信息")
                {
                    dtBsxx = Excel_Bsxx();

                    // DataSet.Tables.Add throws DuplicateNameException if ds already holds a table
                    // with the same name. Here that exception lands in the catch below.
                    ds.Tables.Add(dtBsxx);
                }
                else if (((QingBiao_Data_TbTz_Qdxx)QingBiao_Date.Current).projectName != ""
                    || ((QingBiao_Data_TbTz_Qdxx)QingBiao_Date.Current).contactPerson != ""
                    || ((QingBiao_Data_TbTz_Qdxx)QingBiao_Date.Current).bidMoney != ""
                    || (((QingBiao_Data_TbTz_Qdxx)QingBiao_Date.Current).listTbTz_QingDanMessage != null
                        && ((QingBiao_Data_TbTz_Qdxx)QingBiao_Date.Current).listTbTz_QingDanMessage.Count > 0))
                {
                    dtTbqdxx = Excel_Qdxx();

                    ds.Tables.Add(dtTbqdxx);
                }
            }
            catch (Exception ex)
            {
                Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("excel导出错误" + ex.Message + Environment.NewLine + ex.StackTrace);
                new MessageForm("excel导出错误", MessageForm.eMessageType.Warning).ShowDialog();
            }
        }
        /// <summary>
        /// 导出投标清单信息excel
        /// </summary>
        /// <returns></returns>
        private DataTable Excel_Qdxx()
        {
            // The sheet is laid out like a form rather than a record table. Cells are filled by
            // position, with labels and values alternating across the generic columns.
            DataTable dt = new DataTable();
            dt.Columns.Add("letter");
            dt.Columns.Add("title");
            dt.Columns.Add("value1");
            dt.Columns.Add("value2");
            dt.Columns.Add("value3");
            dt.Columns.Add("value4");
            // This row is added only in the header branch. Otherwise it is dropped when dr is
            // reassigned in the listing branch.
            DataRow dr = dt.NewRow();

            if (((QingBiao_Data_TbTz_Qdxx)QingBiao_Date.Current).projectName != ""
                || ((QingBiao_Data_TbTz_Qdxx)QingBiao_Date.Current).contactPerson != ""
                || ((QingBiao_Data_TbTz_Qdxx)QingBiao_Date.Current).bidMoney != "")
            {
                dr[0] = "所投标段名称:";
                dr[1] = Convert.ToString(((QingBiao_Data_TbTz_Qdxx)QingBiao_Date.Current).projectName);//工程名称
                dr[2] = "投标人(盖单位章):";
                dr[3] = Convert.ToString(((QingBiao_Data_TbTz_Qdxx)QingBiao_Date.Current).tbrName);//投标单位
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr[0] = "法定代表人(或委托人):";
                dr[1] = Convert.ToString(((QingBiao_Data_TbTz_Qdxx)QingBiao_Date.Current).contactPerson);//投标人姓名
                dr[2] = "所投标包固定总价:";
                dr[3] = Convert.ToString(((QingBiao_Data_TbTz_Qdxx)QingBiao_Date.Current).bidMoney);
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                // This blank row keeps the header block apart from the listing's caption row.
                dt.Rows.Add(dr);
            }

            if (((QingBiao_Data_TbTz_Qdxx)QingBiao_Date.Current).listTbTz_QingDanMessage != null
                && ((QingBiao_Data_TbTz_Qdxx)QingBiao_Date.Current).listTbTz_QingDanMessage.Count > 0)
            {
                // Example: with all three header fields empty and two items, the table has three
                // rows, the caption plus one per item. With any header field set, it has six rows.
                dr = dt.NewRow();
                dr[0] = "序号";
                dr[1] = "标段编号";
                dr[2] = "标段名称";
                dr[3] = "工程地址";
                dr[4] = "名称";
                dt.Rows.Add(dr);

                for (int i = 0; i < ((QingBiao_Data_TbTz_Qdxx)QingBiao_Date.Current).listTbTz_QingDanMessage.Count; i++)
                {
                    dr = dt.NewRow();
                    dr[0] = Convert.ToString(((QingBiao_Data_TbTz_Qdxx)QingBiao_Date.Current).listTbTz_QingDanMessage[i].index);
                    dr[1] = Convert.ToString(((QingBiao_Data_TbTz_Qdxx)QingBiao_Date.Current).listTbTz_QingDanMessage[i].bidsectionId);//标段id
                    dr[2] = Convert.ToString(((QingBiao_Data_TbTz_Qdxx)QingBiao_Date.Current).listTbTz_QingDanMessage[i].bidsectionName);
                    dr[3] = Convert.ToString(((QingBiao_Data_TbTz_Qdxx)QingBiao_Date.Current).listTbTz_QingDanMessage[i].gcdz);
                    dr[4] = Convert.ToString(((QingBiao_Data_TbTz_Qdxx)QingBiao_Date.Current).listTbTz_QingDanMessage[i].name);
                    dt.Rows.Add(dr);
                }
            }
            // Excel_Qdxx names its table "qdxx" only after filling it. This name is how the table
            // is identified once it has been added to ds.
            dt.TableName = "qdxx";

            return dt;
        }
    }
}
