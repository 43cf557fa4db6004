namespace TalmeLia.Bizlogic.Entity
{
    /// <summary>
    /// One operation log record. Every field, OperateTime included, is a string, so any parsing or
    /// ordering of times is left to whoever reads the record.
    /// </summary>
    public class LogInfo
    {
        /// <summary>
        /// Guid
        /// </summary>
        public string RowGuid { get; set; }

        /// <summary>
        /// 用户Guid
        /// </summary>
        public string UserGuid { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 操作方式：构建投标文件，上传投标文件，加密网上（简写）投标文件
        /// </summary>
        public string OperateType { get; set; }

        /// <summary>
        /// 操作产生的内容：整个路径或是简要内容
        /// </summary>
        public string OperateContent { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public string OperateTime { get; set; }

        /// <summary>
        /// 标段编号
        /// </summary>
        public string BiaoDuanNo { get; set; }

        /// <summary>
        /// 操作模块
        /// </summary>
        public string OperateMode { get; set; }
    }
}
