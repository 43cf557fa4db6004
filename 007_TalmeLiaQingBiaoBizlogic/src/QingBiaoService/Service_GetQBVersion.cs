/*
 * Looks up the current version of the core package for an area. Do sends a fixed UserGuid entry
 * and the caller's AreaCode to GetUserArea as "getqingbiaodllversion". On success it keeps the
 * reply's Version text, which GetVersion returns afterwards.
 */
using log4net;
using System;
using System.Collections.Generic;
using TalmeLia.Bizlogic.Common;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoService
{


    /// <summary>
    /// 类名：Service_GetQBVersion
    /// 描述：获取清标核心算法版本
    /// </summary>
    public class Service_GetQBVersion : Service_Base
    {
        /// <summary>
        /// Starts as "" and changes only on success, so GetVersion returns "" before Do or after a
        /// failed Do.
        /// </summary>
        private string _version = "";
        private static readonly ILog _logger = LogManager.GetLogger(typeof(Service_GetQBVersion));

        /// <summary>
        /// This constructor supplies an empty dictionary, so the AreaCode lookup in Do throws and
        /// fails through the catch unless arguments are provided another way.
        /// </summary>
        public Service_GetQBVersion()
            : base(new Dictionary<string, object>())
        {
        }

        public Service_GetQBVersion(Dictionary<string, object> arguments)
            : base(arguments)
        { }

        public string GetVersion()
        {
            return _version;
        }

        protected override bool Do()
        {
            try
            {
                Dictionary<string, string> ArgumentS = new Dictionary<string, string>() {
                    { "UserGuid","UserGuid" },
                    { "AreaCode",Convert.ToString( _arguments["AreaCode"]) }
                };

                Dictionary<string, object> resultDictionary = GetUserArea("tool",
                                                                                     "getqingbiaodllversion",
                                                                                     ArgumentS);

                if (resultDictionary.Count > 0)
                {
                    // The Version key must exist, or the lookup throws. An empty value falls
                    // through to the final return false and sets no message.
                    if (!string.IsNullOrEmpty(resultDictionary["Version"].ToString()))
                    {
                        _version = resultDictionary["Version"].ToString();
                        return true;
                    }
                }
                else
                {
                    _exceptionInfo = "返回数据为空";
                    return false;
                }
            }
            catch (Exception ex)
            {
                _exceptionInfo = ex.ToString();
                return false;
            }
            // Reached only for a non-empty reply whose Version text is empty. _exceptionInfo is
            // not set on this path.
            return false;
        }
    }
}
