using System.Collections.Generic;

namespace TalmeLia.Bizlogic.Model
{
    /// <summary>
    /// Configuration entry for one piece of software. RegistryLoc has two parts split by a
    /// backslash, and EpDriver compares the first part with installed driver registry names. Img
    /// holds raw image bytes.
    /// </summary>
    public class SoftWare
    {
        /// <summary>
        /// 配置项guid
        /// </summary>
        public string ConfigGuid { get; set; }

        /// <summary>
        /// 配置名称
        /// </summary>
        public string ConfigName { get; set; }

        /// <summary>
        /// 配置项类型
        /// </summary>
        public string CofigType { get; set; }

        /// <summary>
        /// 注册表识别  RegistryLoc=QBARYX\\ConfigLoc
        /// 第一个是注册表名字；第二个路径是配置文件名称
        /// </summary>
        public string RegistryLoc { get; set; }

        /// <summary>
        /// 当前版本号
        /// </summary>
        public string CurVersion { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        public string UpdateDate { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public byte[] Img { get; set; }

        /// <summary>
        /// 软件文件url
        /// </summary>
        public string DownloadUrl { get; set; }

        /// <summary>
        /// 检测工具编号url
        /// </summary>
        public string DetectionToolCode { get; set; }

        /// <summary>
        /// 工具文件后缀
        /// </summary>
        public string ProjectFileSuffix { get; set; }

        /// <summary>
        /// 支持的地区信息
        /// </summary>
        public List<DQInfo> DQInfoList { get; set; }
    }
}
