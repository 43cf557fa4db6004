/*
 * Attaches a display type string and a ReplaceStandard flag to a class. AllowMultiple lets one
 * class carry several instances, for example one per display type. The single-argument constructor
 * sets ReplaceStandard to false.
 */
using System;
namespace TalmeLia.Bizlogic.Common
{
    [AttributeUsage(
        AttributeTargets.Class,
        AllowMultiple = true)]
    public class TalmeLiaUIAttribute : System.Attribute
    {
        /// <param name="displayType">页面类型</param>
        /// <param name="replaceStandard">默认false，true标识是替补</param>
        public TalmeLiaUIAttribute(string displayType, bool replaceStandard)
        {
            this.DisplayType = displayType;
            this.ReplaceStandard = replaceStandard;
        }
        public TalmeLiaUIAttribute(string displayType)
        {
            this.DisplayType = displayType;
            this.ReplaceStandard = false;
        }
        //窗口类型
        public string DisplayType { set; get; }
        //是否是替补
        public bool ReplaceStandard { set; get; }
    }
}
