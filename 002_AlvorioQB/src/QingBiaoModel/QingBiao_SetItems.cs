using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// 地区的检查项（单清功能校验文件详情）
    /// </summary>
    public class QingBiao_Set_DQCheckInfo
    {
        public QingBiao_Set_DQCheckInfo()
        {
            listDQCheckInfoMx = new List<QingBiao_Set_DQCheckInfoMx>();
        }

        /// <summary>地区编码</summary>
        public string AreaCode { get; set; }
        /// <summary>检查项明细</summary>
        public List<QingBiao_Set_DQCheckInfoMx> listDQCheckInfoMx { get; set; }
    }

    /// <summary>
    /// 检查项明细
    /// </summary>
    public class QingBiao_Set_DQCheckInfoMx
    {
        public string Mc { get; set; }
        public string Table { get; set; }
        public string ItemFrom { get; set; }
        public bool IsVisibility { get; set; }
        public int typePoint { get; set; }
    }

    /// <summary>级联删除的校验文件详情</summary>
    public class QingBiao_Set_NewDBCheckInfo
    {
        public string AreaCode { get; set; }
        public string Table { get; set; }
        public string Mc { get; set; }
    }

    /// <summary>解压配置</summary>
    public class QingBiao_Set_DQDecompress
    {
        public string AreaCode { get; set; }
        /// <summary>招标文件后缀</summary>
        public string Suffix { get; set; }
        /// <summary>解密方式（1：加密文件先解密）</summary>
        public int Jmfs { get; set; }
    }

    /// <summary>xsd单清文件更名配置</summary>
    public class QingBiao_Set_XsdCheck
    {
        public string AreaCode { get; set; }
        public string XsdCode { get; set; }
    }

    /// <summary>工商许可证编码（加密锁许可号）</summary>
    public class ZLGL_Set_LicenseID
    {
        public string QingBiaoServiceCode { get; set; }
        public string AnBiaoServiceCode { get; set; }
        public string ChengXiKuServiceCode { get; set; }
        public string ZaoJiaServiceCode { get; set; }
    }

    /// <summary>返回信息</summary>
    public class ReturnInfo
    {
        public bool isSuccess { get; set; }
        public string msg { get; set; }
    }

    /// <summary>用户相关信息</summary>
    public class QingBiao_User
    {
        public string UserGuid { get; set; }
        public string UserName { get; set; }
    }

    /// <summary>自己的项目</summary>
    public class MyProject
    {
    }
}
