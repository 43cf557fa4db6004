/*
 * Fetches the core algorithm package and its version for use inside this assembly. Do sends the
 * "downloadztbcoredll" operation through GetUserArea, always with a fixed UserGuid entry and with
 * WithOutCnt only when the caller set isWithOutCnt beforehand. ZTBCoreInfo and ZTBCoreVersion are
 * copied from the reply for whichever of the two keys it contains. The flag decides whether a
 * reply without ZTBCoreInfo still counts as success.
 */
using System.Collections.Generic;
using TalmeLia.Bizlogic.Common;
using System;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Newtonsoft.Json;
namespace TalmeLia.QingBiao.Bizlogic.QingBiaoService
{
    ///// <summary>
    ///// 类名：Service_DownZTBCore
    ///// 描述：下载ZtbCore核心算法包
    ///// </summary>
    internal class Service_DownZTBCore : Service_Base
    {
        /// <summary>
        /// Filled from the reply's ZTBCoreInfo key. Without that key it keeps its prior value, null
        /// on a new instance.
        /// </summary>
        public string ZTBCoreInfo { get; set; }

        public string ZTBCoreVersion { get; set; }

        /// <summary>
        /// Optional caller flag. A non-empty value is forwarded and also allows success when no
        /// ZTBCoreInfo comes back.
        /// </summary>
        public string isWithOutCnt { get; set; }
        public Service_DownZTBCore(Dictionary<string, object> arguments)
            : base(arguments)
        { }

        protected override bool Do()
        {
            try
            {
                // The constructor arguments are not consulted. The UserGuid entry is a fixed text.
                Dictionary<string, string> ArgumentS = new Dictionary<string, string>() { { "UserGuid", "UserGuid" } };

                if (!string.IsNullOrEmpty(isWithOutCnt))
                {
                    ArgumentS.Add("WithOutCnt", isWithOutCnt);
                }

                Dictionary<string, object> resultDictionary = GetUserArea("tool",
                                                                                     "downloadztbcoredll",
                                                                                     ArgumentS);

                if (resultDictionary.Count > 0)
                {
                    // A key mapped to null makes ToString throw, which the catch turns into a
                    // false result with the exception text.
                    if (resultDictionary.ContainsKey("ZTBCoreInfo"))
                    {
                        ZTBCoreInfo = resultDictionary["ZTBCoreInfo"].ToString();
                    }

                    if (resultDictionary.ContainsKey("ZTBCoreVersion"))
                    {
                        ZTBCoreVersion = resultDictionary["ZTBCoreVersion"].ToString();
                    }

                    // With the flag unset, a reply carrying only ZTBCoreVersion returns false and
                    // sets no message. With the flag set to any non-empty text, that reply returns
                    // true and ZTBCoreInfo stays unset.
                    if (string.IsNullOrEmpty(isWithOutCnt) && string.IsNullOrEmpty(ZTBCoreInfo))
                    {
                        return false;
                    }

                    return true;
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
        }
    }
}
