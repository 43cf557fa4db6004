using System;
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
        /// <summary>检查项所在的结果页（titleCheck：标书检查页的文件校验）</summary>
        public string name { get; set; }
        /// <summary>检查项说明</summary>
        public string Explanation { get; set; }
        /// <summary>是否经过复核</summary>
        public bool IsChecked { get; set; }
        /// <summary>复核人意见</summary>
        public string CheckUserSummary { get; set; }
        /// <summary>平台检查项（否则为客户端检查项）</summary>
        public bool IsPlatform { get; set; }

        /// <summary>配置文件中的其余属性（Caption、FrameName 等）与运行时附加的属性（CheckType）</summary>
        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> ExtendData { get; set; } = new Dictionary<string, object>();

        public object this[string name]
        {
            get { return ExtendData.ContainsKey(name) ? ExtendData[name] : null; }
            set { ExtendData[name] = value; }
        }

        /// <summary>取扩展属性的文本值，无此属性时为空串</summary>
        public string Extend(string name)
        {
            return Convert.ToString(this[name]);
        }

        /// <summary>该检查项的数据来源已取得（结果表中有以其表名为键的数据）</summary>
        public bool DataSourceAdjust()
        {
            return GlobalQingBiao.gDate != null && GlobalQingBiao.gDate.DicQDDataErrors.ContainsKey(Table);
        }

        /// <summary>检查项所在框架名（Item1 至 Item7）</summary>
        public static object GetFrameName(QingBiao_Set_DQCheckInfoMx checkinfo)
        {
            return checkinfo.Extend("FrameName");
        }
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
