/*
 * Carries the configuration and working state of one clearing project as plain get/set properties.
 * These cover input file paths, area and unit data used in checks, feature switches, two string
 * lists for quick-decompression count checks, and the fields of one calculation-error row from the
 * result store. No member holds logic, so values pass unchanged from whoever writes them to
 * whoever reads them, in any order.
 */
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// None of the rules stated in the property comments is enforced here; for example, setting
    /// IsKzj does not by itself cause a file check before clearing.
    /// </summary>
    public class QingBiao_Pro
    {

        #region 配置变量

        /// <summary>数据校验签名文件全路径
        /// </summary>
        public string ZBQDFilePath { get; set; }

        /// <summary>组编立项施工实用量校验文件全路径
        /// </summary>
        public string AnBiaoFormatPath { get; set; }

        /// <summary>级联校验数据库全路径
        /// </summary>
        public string DBPath { get; set; }

        /// <summary>投标文件全路径
        /// </summary>
        public string TBFilePath { get; set; }

        /// <summary>技术标材料确认签名全路径
        /// </summary>
        public string TechDocFilePath { get; set; }

        /// <summary>招标文件（非招标文件的.xml格式，复杂清标需要使用）全路径
        /// </summary>
        public string ZBFilePath { get; set; }

        /// <summary>貌似是以前清标系统给投标解密生成的.zb文件（非新清标系统）全路径
        /// </summary>
        public string PBZBFilePath { get; set; }

        /// <summary>区域代码（用于组编校验）
        /// </summary>
        public string AreaCode { get; set; }

        /// <summary>区域名称（用于组编校验）
        /// </summary>
        public string AreaName { get; set; }

        /// <summary>区域行政代码（用于级联删除）
        /// </summary>
        public string CheckXsdCode { get; set; }

        /// <summary>区域总代码（Z开头的xml值）（用于级联删除）
        /// </summary>
        public string CityCode { get; set; }

        /// <summary>资金来源
        /// </summary>
        public string UseMoneyType { get; set; }

        /// <summary>是否开展投标文件制作检查（如果开展，则每次清标之前必须进行文件检查）
        /// </summary>
        public bool IsKzj { get; set; }

        /// <summary>投标文件不满足要求是否允许继续清标
        /// </summary>
        public bool IsAdvanced { get; set; }

        /// <summary>是否允许组编和技术清标
        /// </summary>
        public bool IsAllowAnBiao { get; set; }

        /// <summary>是否允许拍摄解密过程
        /// </summary>
        public bool IsAllowBPHBj { get; set; }

        /// <summary>投标清单文件
        /// </summary>
        public string TBQDFile { get; set; }

        /// <summary>单位名称（用于组编校验）
        /// </summary>
        public string DWName { get; set; }

        /// <summary>是否进行智能清标
        /// </summary>
        public bool IsZnQb { get; set; }

        /// <summary>是否进行经济标检查
        /// </summary>
        public bool IsEcoCheck { get; set; }

        /// <summary>是否进行技术标检查
        /// </summary>
        public bool IsTecCheck { get; set; }

        /// <summary>软件初始化是否成功
        /// </summary>
        public bool IsInitSuccess { get; set; }

        /// <summary>快速解压是否开展校验个数功能
        /// </summary>
        public bool IsJzzGs { get; set; }

        /// <summary>是否新清标系统
        /// </summary>
        public bool IsNewQb { get; set; }

        /// <summary>快速解压是否开展个数校验清单字符串
        /// </summary>
        public List<string> listJzzGs { get; set; }

        /// <summary>快速解压是否开展个数校验清单字符串(跟原始定义相反，勾选的为不开展校验)
        /// </summary>
        public List<string> listKfGs { get; set; }

        #endregion

        #region 功能变量

        /// <summary>是否允许检查应上传清单
        /// </summary>
        public bool IsYSQD { get; set; }

        /// <summary>是否成功执行数据洗涤功能
        /// </summary>
        public bool IsWashSuccess { get; set; }

        #endregion

        #region 清标结果库

        /// <summary>清标结果库中的项目编号
        /// </summary>
        public int QingBiao_ProID { get; set; }

        // 计算错误（按检查点列出时每条错误一行）
        public string UnitCode { get; set; }
        public string UnitName { get; set; }
        public string ErrorMsg { get; set; }
        public string ErrorDW { get; set; }
        public string TSXX { get; set; }
        public string ClientPcTotalMoney { get; set; }
        /// <summary>
        /// Both totals are kept as strings, so any comparison or arithmetic between the client
        /// total and the calculated total needs parsing by the reader; empty or non-numeric text
        /// passes through unchanged.
        /// </summary>
        public string CalTotalPrice { get; set; }

        #endregion

        /// <summary>
        /// The constructor sets nothing: every string and both lists start null, every flag false
        /// and QingBiao_ProID 0, so listJzzGs and listKfGs must be assigned before items are added.
        /// </summary>
        public QingBiao_Pro()
        {
        }
    }
}
