using System.Linq;
using System.Windows.Forms;
using Alvorio.CommonUI.Forms;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.QingBiaoBizlogic.CommonHelp.Helper;

namespace Alvorio.QB.QingBiaoBizlogic
{
    public partial class ImportExcel
    {
        // 各部分文件对清标结果的不同称呼，都指向 GlobalQingBiao.gDate
        private QingBiao_Date QbDate
        {
            get { return GlobalQingBiao.gDate; }
        }

        private QingBiao_Date qingBiao_Date
        {
            get { return GlobalQingBiao.gDate; }
        }

        private QingBiao_Date qingbiao_Date
        {
            get { return GlobalQingBiao.gDate; }
        }

        private QingBiao_Date AuditModel
        {
            get { return GlobalQingBiao.gDate; }
        }

        // 配置信息：GlobalQingBiao.gSet
        private QingBiao_Set CommonsetModel
        {
            get { return GlobalQingBiao.gSet; }
        }

        // 暗标检查结果文件
        private string AnBiaoHZMC
        {
            get { return GlobalQingBiao.gDate.AnBiaoInfo.ErrFilePath; }
        }

        /// <summary>
        /// 清单模式：本次检查读出了投标清单，结果按检查项存于 DicQDDataErrors
        /// </summary>
        private bool IsQingDanMode()
        {
            return GlobalQingBiao.gDate.listQDTBQingDan.Count > 0;
        }

        /// <summary>
        /// 投标通知书的样式：有标段特征时为“标书信息”，否则为“清单信息”
        /// </summary>
        private string ExcelTB_Type()
        {
            return GlobalQingBiao.gDate.listBidFeature.Count > 0 ? "标书信息" : "清单信息";
        }

        private static bool IsFileLocked(string filePath)
        {
            return QingBiaoCommonHelper.IsExcelOpen(filePath);
        }

        private static void WriteErroLog(string msg)
        {
            Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles(msg);
        }

        private static string GetDicReadable(object value)
        {
            return MathTool.ToStr(value);
        }

        // 导出Excel后的提示框：确定则打开所在文件夹
        private static class FrmEditQbProp
        {
            public static Form frmExportExcelTishi
            {
                get { return new ConfirmDialogForm("导出成功！"); }
            }
        }

        /// <summary>
        /// 按界面显示的检查项（IsVisibility）导出各检查项的结果表
        /// </summary>
        public void OutputExcelByFilter(string filePath, int type)
        {
            foreach (QingBiao_Set_DQCheckInfoMx item in GlobalQingBiao.gSet.showDQCheckInfo.Where(f => f.IsVisibility))
            {
                Sheet_init(item);
            }
            ExcelHelper.DataSetToExcel(ds, filePath);
            if (type == 0)
            {
                new MessageForm("导出成功！", MessageFormEnum.Suc).ShowDialog();
            }
        }

        /// <summary>
        /// 导出为 .xlsx：与 OutputExcelByFilter 相同的表，不弹提示（调用方自行提示导出结果）
        /// </summary>
        public void ExportXLSXToExcel(string filePath, int type)
        {
            OutputExcelByFilter(filePath, 1);
        }
    }
}
