namespace TalmeLia.Bizlogic.Model
{
    /// <summary>
    /// A warning entry. Platform names where it appears, and DateInfo is kept as text.
    /// </summary>
    public class OverTimeWarn
    {
        /// <summary>
        /// guid
        /// </summary>
        public string InfoGuid { get; set; }

        /// <summary>
        /// 信息
        /// </summary>
        public string Info { get; set; }

        /// <summary>
        /// 平台，网站、微信、APP
        /// </summary>
        public string Platform { get; set; }

        /// <summary>
        /// 日期
        /// </summary>
        public string DateInfo { get; set; }
    }
}
