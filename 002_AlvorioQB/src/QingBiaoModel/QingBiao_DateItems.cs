using System.Collections.Generic;
using Alvorio.QB.ZLGLEntity;

namespace Alvorio.QB.QingBiaoModel
{
    // 清标结果的行类型（QingBiao_Date 的各列表元素）

    /// <summary>控制价比较：清单综合单价</summary>
    public class QingBiao_Data_KzjBj_TbDj
    {
        public long Row_ID { get; set; }
        public string DanWeiGCName { get; set; }
        public string DanWeiGCNO { get; set; }
        public string QingDanName { get; set; }
        public string QingDanNO { get; set; }
        public string XiangMuTZ { get; set; }
        public string ZongHeUnitPrice { get; set; }
        public string ZongHeTotalPrice { get; set; }
        public string ShowUnitPercent { get; set; }
    }

    /// <summary>控制价比较：措施费综合单价</summary>
    public class QingBiao_Data_KzjBj_CsfDj
    {
        public long Row_ID { get; set; }
        public string DanWeiGCName { get; set; }
        public string DanWeiGCNO { get; set; }
        public string MeasureItemName { get; set; }
        public string MeasureItemId { get; set; }
        public string Xmtz { get; set; }
        public double ZongHeUnitPrice { get; set; }
        public double ZongHeTotalPrice { get; set; }
        public string ShowUnitPercent { get; set; }
    }

    /// <summary>控制价比较：人材机单价</summary>
    public class QingBiao_Data_KzjBj_RcjDj
    {
        public string DanWeiGCName { get; set; }
        public string DanWeiGCNO { get; set; }
        public string QingDanName { get; set; }
        public string QingDanNO { get; set; }
        public string XiangMuTZ { get; set; }
        public string LaborUnitPrice { get; set; }
        public string MaterialUnitPrice { get; set; }
        public string MachineUnitPrice { get; set; }
        public string OverheadUnitPrice { get; set; }
        public string ShowLaborUnitPrice { get; set; }
        public string ShowMaterialUnitPrice { get; set; }
        public string ShowMachineUnitPrice { get; set; }
        public string ShowOverheadUnitPrice { get; set; }
    }

    /// <summary>投标特征：清单信息</summary>
    public class QingBiao_Data_TbTz_Qdxx
    {
        public QingBiao_Data_TbTz_Qdxx()
        {
            listTbTz_QingDanMessage = new List<QingBiao_Data_TbTz_QingDanMessage>();
        }

        /// <summary>工程名称</summary>
        public string qdxmmc { get; set; }
        /// <summary>招标代理</summary>
        public string qdzbdl { get; set; }
        /// <summary>投标单位</summary>
        public string qdtbdw { get; set; }
        /// <summary>投标总价</summary>
        public string qdtbzj { get; set; }
        /// <summary>标段编码</summary>
        public string qdbdbm { get; set; }
        /// <summary>锁号信息</summary>
        public string qdLock { get; set; }
        /// <summary>机器码信息</summary>
        public string qdMackey { get; set; }
        public List<QingBiao_Data_TbTz_QingDanMessage> listTbTz_QingDanMessage { get; set; }
    }

    /// <summary>投标特征：单位工程的锁号与机器码</summary>
    public class QingBiao_Data_TbTz_QingDanMessage
    {
        public int Xh { get; set; }
        public string DwgcNo { get; set; }
        public string Dwgc { get; set; }
        public string Qdjmssh { get; set; }
        public string MachineMac { get; set; }
    }

    /// <summary>暗标检查信息</summary>
    public class QingBiao_Data_AnBiao
    {
        public int ErrCnt { get; set; }
    }

    /// <summary>暗标检查错误明细（按类别）</summary>
    public class QingBiao_Data_AnBiaoErrDetail
    {
        public string ErrType { get; set; }
        public List<CheckPointError> listAnBiaoErrDetail { get; set; }
    }

    /// <summary>爆破文件（拍摄解密过程）信息</summary>
    public class BphInfo
    {
    }

    /// <summary>投标清单（新版检查读出的清单与措施费）</summary>
    public class QD_TB_QingDan
    {
        public string JjcxId { get; set; }
        public string Mc { get; set; }
        public string BiaoDuanGuid { get; set; }
        public string Bh { get; set; }
        public string DanWeiGuid { get; set; }
        public string DanWeiGCName { get; set; }
        public string DanWeiGCNo { get; set; }
        public string Xmtz { get; set; }
        public decimal Rgf { get; set; }
        public decimal Jxf { get; set; }
        public decimal Clf { get; set; }
        public decimal Glf { get; set; }
        public decimal Dj { get; set; }
    }

    /// <summary>措施项目清单</summary>
    public class QD_CsXm_QingDan
    {
    }

    /// <summary>清单数据错误</summary>
    public class QD_Data_Errors
    {
        public string ErrorCode { get; set; }
        public long IsOK { get; set; }
    }

    public class QingBiao_Date_QingDanAccordCheck { }
    public class QingBiao_Date_QingDanItem { }
    public class QingBiao_Date_MeasureAccordCheck { }
    public class QingBiao_Date_MeasuresXMCheck { }
    public class QingBiao_Date_OtherAccordCheck { }
    public class QingBiao_Date_QuFeiCheck { }
    public class QingBiao_Date_MathErrors { }
}
