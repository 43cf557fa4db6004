namespace TalmeLia.Bizlogic.Model
{
    /// <summary>
    /// One area that a SoftWare entry supports. These are collected in SoftWare.DQInfoList, each
    /// with its own upload url and filter.
    /// </summary>
    public class DQInfo
    {
        /// <summary>
        /// 地区名称
        /// </summary>
        public string AreaName { get; set; }

        /// <summary>
        /// 地区编码
        /// </summary>
        public string AreaCode { get; set; }

        /// <summary>
        /// TP工具上传url
        /// </summary>
        public string TPBidderUrl { get; set; }

        /// <summary>
        /// 过滤条件
        /// </summary>
        public string Filter { get; set; }

        /// <summary>
        /// 区办地区编码
        /// </summary>
        public string QBAreaCode { get; set; }
    }
}
