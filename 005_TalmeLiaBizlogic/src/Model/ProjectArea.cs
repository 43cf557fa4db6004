/*
 * Holds a single area name for a project area list.
 */
namespace TalmeLia.Bizlogic.Model
{
    public class ProjectArea
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string AreaName { get; set; }
    }
}
