namespace TalmeLia.Bizlogic.Model
{
    /// <summary>
    /// Project summary row. PubTime is a string, so sorting by it compares text, not dates.
    /// </summary>
    public class MyOrder
    {
        /// <summary>
        /// 项目的guid
        /// </summary>
        public string ProjectGuid { get; set; }

        /// <summary>
        /// 项目名称
        /// </summary>
        public string ProjectName { get; set; }

        /// <summary>
        /// 所属地区
        /// </summary>
        public string AreaName { get; set; }

        /// <summary>
        /// 发布时间
        /// </summary>
        public string PubTime { get; set; }
    }
}
