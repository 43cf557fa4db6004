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
        public string Gcmc { get; set; }
        public string Xh { get; set; }
        public string Zmh { get; set; }
        public string Mc { get; set; }
        public string Dw { get; set; }
        public string Sl { get; set; }
        public string Dj { get; set; }
        public string Dxje { get; set; }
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
        public string EventType { get; set; }
        public string FlowStep { get; set; }
        public string EndTime { get; set; }
        public string IsDeduct { get; set; }
        public string DeductScore { get; set; }
        public string IsSegmentUpload { get; set; }
        public string SegmentTime { get; set; }
        public string IsDeviationDeduct { get; set; }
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
        // 投标通知书（导出Excel时读取）
        public string projectName { get; set; } = "";
        public string contactPerson { get; set; } = "";
        public string bidMoney { get; set; } = "";
        public string tbrName { get; set; }
        public string UnbalancedWorkloadReportPrice { get; set; }
        public string EarthworkOverquantityReportPrice { get; set; }
        public string SoilClassificationReportPrice { get; set; }
        public string EarthworkCoefficient { get; set; }
    }

    /// <summary>投标特征：单位工程的锁号与机器码</summary>
    public class QingBiao_Data_TbTz_QingDanMessage
    {
        public int Xh { get; set; }
        public string DwgcNo { get; set; }
        public string Dwgc { get; set; }
        public string Qdjmssh { get; set; }
        public string MachineMac { get; set; }
        public string index { get; set; }
        public string bidsectionId { get; set; }
        public string bidsectionName { get; set; }
        public string gcdz { get; set; }
        public string name { get; set; }
        public string SerialNo { get; set; }
        public string ItemName { get; set; }
        public string ItemUnit { get; set; }
        public string ItemQuantity { get; set; }
        public string ItemRemark { get; set; }
    }

    /// <summary>暗标检查信息</summary>
    public class QingBiao_Data_AnBiao
    {
        public int ErrCnt { get; set; }
        public string ErrOBJ { get; set; }
        public string ErrURL { get; set; }
        public string ErrFilePath { get; set; }
        public string ErrFileName { get; set; }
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
        public string QDBM { get; set; }
        public string QDMC { get; set; }
        public string QDLX { get; set; }
        public string BDDXBH { get; set; }
        public string GCL { get; set; }
        public string JLDW { get; set; }
        public string HJ { get; set; }
        public string Sl { get; set; }
        public string Dw { get; set; }
    }

    /// <summary>措施项目清单</summary>
    public class QD_CsXm_QingDan
    {
        public string DanWeiGCNo { get; set; }
        public string DanWeiGCName { get; set; }
        public string lb { get; set; }
        public string xh { get; set; }
        public string mc { get; set; }
        public string Unit { get; set; }
        public string xmbm { get; set; }
        public string xmmc { get; set; }
        public string jsjc { get; set; }
        public string jsjcsm { get; set; }
        public string fl { get; set; }
        public string tzfl { get; set; }
        public string je { get; set; }
    }

    /// <summary>清单数据错误</summary>
    public class QD_Data_Errors
    {
        public string ErrorCode { get; set; }
        public long IsOK { get; set; }
        public string DanWeiGCNo { get; set; }
        public string DanWeiGCName { get; set; }
        public string Bh { get; set; }
        public string Mc { get; set; }
        public string Summary { get; set; }
        public string StrError { get; set; }
        public string StrRight { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Feature { get; set; }
        public string Unit { get; set; }
        public string Quantity { get; set; }
        public string Price { get; set; }
        public string Total { get; set; }
        public string Remark { get; set; }
        public string Formula { get; set; }
        public string Result { get; set; }
        public string Difference { get; set; }
        public string cbDanyID { get; set; }
        public string verifyType { get; set; }
        public string verifyXmh { get; set; }
        public string verifyXml { get; set; }
        public string verifyXmmc { get; set; }
        public string verifyBgcl { get; set; }
        public string verify_remoteachments_07 { get; set; }
        public string verifyBz { get; set; }
        public string fxgcbm { get; set; }
        public string fxgcms { get; set; }
        public string jyp { get; set; }
        public string jypbm { get; set; }
        public string jypms { get; set; }
        public string gxmc { get; set; }
        public string gxsm { get; set; }
        public string nr { get; set; }
    }

    public class QingBiao_Date_QingDanAccordCheck
    {
        public string DanWeiGCNo { get; set; }
        public string DanWeiGCName { get; set; }
        public string QingDanNO { get; set; }
        public string QingDanName { get; set; }
        public string ErrorType { get; set; }
        public string ErrorContent { get; set; }
        public string RightContent { get; set; }
        /// <summary>按列名取值（清单复核修改痕迹的各列）</summary>
        public Dictionary<string, string> Columns { get; set; } = new Dictionary<string, string>();
        public string this[string name]
        {
            get { return Columns.ContainsKey(name) ? Columns[name] : null; }
            set { Columns[name] = value; }
        }
    }

    public class QingBiao_Date_QingDanItem
    {
        public string DanWeiGCNo { get; set; }
        public string DanWeiGCName { get; set; }
        public string QingDanNO { get; set; }
        public string QingDanName { get; set; }
        public string Quantity { get; set; }
        public string Unit { get; set; }
        public string ZongHeUnitPrice { get; set; }
        public string BDDXBH { get; set; }
        public string QDBM { get; set; }
        public string XMMC { get; set; }
        public string XMTZ { get; set; }
        public string JLDW { get; set; }
        public string GCL { get; set; }
        public string ZHDJ { get; set; }
    }

    public class QingBiao_Date_MeasureAccordCheck
    {
        public string DanWeiGCNo { get; set; }
        public string DanWeiGCName { get; set; }
        public string XH { get; set; }
        public string MeasureItemName { get; set; }
        public string ErrorType { get; set; }
        public string ErrorDescription { get; set; }
        public string ErrorContent { get; set; }
        public string RightContent { get; set; }
        public string fxgrmc { get; set; }
        public string fxgcms { get; set; }
        public string jypmc { get; set; }
        public string jypbm { get; set; }
        public string jypms { get; set; }
        public string gz { get; set; }
        public string gzsm { get; set; }
        public string nr { get; set; }
    }

    public class QingBiao_Date_MeasuresXMCheck
    {
        public string DanWeiGCNo { get; set; }
        public string DanWeiGCName { get; set; }
        public string lb { get; set; }
        public string xh { get; set; }
        public string mc { get; set; }
        public string fl { get; set; }
        public string Unit { get; set; }
        public string je { get; set; }
        public string cbDanyID { get; set; }
        public string measuresXmh { get; set; }
        public string measuresXmmc { get; set; }
        public string measuresXmMeasureXk { get; set; }
        public string measuresXmConstructOrg { get; set; }
        public string measuresXmProhibitor { get; set; }
        public string measuresXmBgjl { get; set; }
        public string measures_remoteachments_37 { get; set; }
    }

    public class QingBiao_Date_OtherAccordCheck
    {
        public string DanWeiGCNo { get; set; }
        public string DanWeiGCName { get; set; }
        public string XH { get; set; }
        public string ItemName { get; set; }
        public string ErrorType { get; set; }
        public string ErrorDescription { get; set; }
        public string ErrorContent { get; set; }
        public string RightContent { get; set; }
        public string cbDanyID { get; set; }
        public string verifyType { get; set; }
        public string verifyXmh { get; set; }
        public string verifyXml { get; set; }
        public string verifyXmmc { get; set; }
        public string verifyBgcl { get; set; }
        public string verify_remoteachments_07 { get; set; }
        public string verifyBz { get; set; }
    }

    public class QingBiao_Date_QuFeiCheck
    {
        public int QingBiao_ProID { get; set; }
        public string DanWeiGCNo { get; set; }
        public string DanWeiGCName { get; set; }
        public string QuFeiName { get; set; }
        public string QuFeiJS { get; set; }
        public string FeiLv { get; set; }
        public string TouBiaoPriced { get; set; }
        public string GuiDingFL_show { get; set; }
        public string CalPrice { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Feature { get; set; }
        public string Unit { get; set; }
        public string Quantity { get; set; }
        public string Price { get; set; }
        public string Total { get; set; }
        public string Remark { get; set; }
    }

    public class QingBiao_Date_MathErrors
    {
        public string DanWeiGCNo { get; set; }
        public string DanWeiGCName { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Formula { get; set; }
        public string Result { get; set; }
        public string Difference { get; set; }
        public string Price { get; set; }
        public string Remark { get; set; }
        public string ErrorDW { get; set; }
        public string TSXX { get; set; }
        public string TotalPrice { get; set; }
        public string CalTotalPrice { get; set; }
    }

    /// <summary>资料符合性检查</summary>
    public class QingBiao_Date_ZlCheck
    {
        public string DanWeiGCNo { get; set; }
        public string DanWeiGCName { get; set; }
        public string Xh { get; set; }
        public string ZlName { get; set; }
        public string ErrorType { get; set; }
        public string ErrorDescription { get; set; }
        public string ErrorContent { get; set; }
        public string RightContent { get; set; }
    }

    /// <summary>关键字检查</summary>
    public class QD_Gjz_QingDan
    {
        public string DanWeiGCNo { get; set; }
        public string DanWeiGCName { get; set; }
        public string Lb { get; set; }
        public string Xh { get; set; }
        public string Mc { get; set; }
        public string Error_text { get; set; }
    }

    /// <summary>签章检查</summary>
    public class QD_Qz_QingDan
    {
        public string DanWeiGCNo { get; set; }
        public string DanWeiGCName { get; set; }
        public string XH { get; set; }
        public string ErrorText { get; set; }
    }

    /// <summary>超级链接检查</summary>
    public class QD_Cjlj_QingDan
    {
        public string DanWeiGCNo { get; set; }
        public string DanWeiGCName { get; set; }
        public string Lb { get; set; }
        public string Bh { get; set; }
        public string Mc { get; set; }
        public string Detal { get; set; }
        public string Status { get; set; }
    }

    /// <summary>超级链接附件版本</summary>
    public class QD_Link_FileVersion
    {
        public string DanWeiGCNo { get; set; }
        public string DanWeiGCName { get; set; }
        public string ZlXh { get; set; }
        public string FjId { get; set; }
        public string FjName { get; set; }
        public string FjBatch { get; set; }
        public string St_FilePath { get; set; }
        public string Enc_FilePath { get; set; }
    }

    /// <summary>必填项检查</summary>
    public class QD_Htje_QingDan
    {
        public string DanWeiGCNo { get; set; }
        public string DanWeiGCName { get; set; }
        public string Error_text { get; set; }
    }

    /// <summary>模板合规检查</summary>
    public class QD_Mbhg_QingDan
    {
        public string DanWeiGCNo { get; set; }
        public string DanWeiGCName { get; set; }
        public string Error_text { get; set; }
    }

    /// <summary>电子标书检查结果</summary>
    public class QD_Errors_Finally
    {
        public string LbName { get; set; }
        public string QdItemName { get; set; }
        public string Error_FileNames { get; set; }
        public string Text { get; set; }
        public int Counts { get; set; }
    }

    /// <summary>单位工程</summary>
    public class QD_Data_DanWei
    {
        public string DanWeiGCNo { get; set; }
        public string DanWeiGCName { get; set; }
        public string XH { get; set; }
        public string Mc { get; set; }
        public string Unit { get; set; }
        public string Licheng { get; set; }
        public string ZaoJia { get; set; }
        public string ZongJia { get; set; }
        public decimal RuLV { get; set; }
    }

    /// <summary>成本测算及限价响应</summary>
    public class QingBiao_Data_ZjhsResponse
    {
        public string JgbdTdbd { get; set; }
        public string JgbdBdjg { get; set; }
        public string DistanceTdbd { get; set; }
        public string DistanceBdjg { get; set; }
        public string ManTdbd { get; set; }
        public string ManBdjg { get; set; }
        public string ManXianJia { get; set; }
    }
}
