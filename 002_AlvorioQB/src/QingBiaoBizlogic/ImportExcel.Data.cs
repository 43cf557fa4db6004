using Alvorio.QB.QingBiaoModel;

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
    }
}
