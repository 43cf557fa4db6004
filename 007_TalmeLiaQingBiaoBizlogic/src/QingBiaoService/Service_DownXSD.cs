/*
 * Fetches the XSD check package and its version. Before Do runs the caller may set isWithOutCnt.
 * Do sends the "downloadxsddll" operation through GetUserArea with a fixed UserGuid entry and, if
 * the flag is set, a WithOutCnt entry. It then copies XSDInfo and XSDVersion from the reply when
 * present. An empty reply or an exception fails with a message. A reply lacking package info fails
 * silently unless the flag is set.
 */
using System.Collections.Generic;
using TalmeLia.Bizlogic.Common;
using System;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Newtonsoft.Json;
namespace TalmeLia.QingBiao.Bizlogic.QingBiaoService
{
    ///// <summary>
    ///// 类名：Service_DownXSD
    ///// 描述：下载清标清标检测包
    ///// </summary>
    public class Service_DownXSD : Service_Base
    {
        /// <summary>
        /// Assigned only when the reply contains XSDInfo. Otherwise it keeps whatever it held
        /// before Do, which is null for a new instance.
        /// </summary>
        public string XSDInfo { get; set; }

        public string XSDVersion { get; set; }

        /// <summary>
        /// Must be set before Do. Any non-empty text is forwarded as WithOutCnt and makes a reply
        /// without XSDInfo acceptable.
        /// </summary>
        public string isWithOutCnt { get; set; }
        public Service_DownXSD(Dictionary<string, object> arguments)
            : base(arguments)
        { }

        protected override bool Do()
        {
            try
            {
                // The request carries a fixed UserGuid text and never reads _arguments.
                Dictionary<string, string> ArgumentS = new Dictionary<string, string>() { { "UserGuid", "UserGuid" } };

                if (!string.IsNullOrEmpty(isWithOutCnt))
                {
                    ArgumentS.Add("WithOutCnt", isWithOutCnt);
                }

                Dictionary<string, object> resultDictionary = GetUserArea("tool",
                                                                                     "downloadxsddll",
                                                                                     ArgumentS);

                if (resultDictionary.Count > 0)
                {
                    // A present key with a null value throws here, and the catch records it.
                    if (resultDictionary.ContainsKey("XSDInfo"))
                    {
                        XSDInfo = resultDictionary["XSDInfo"].ToString();
                    }

                    if (resultDictionary.ContainsKey("XSDVersion"))
                    {
                        XSDVersion = resultDictionary["XSDVersion"].ToString();
                    }

                    // Example: flag empty and XSDInfo "" gives false. Flag empty and XSDInfo "abc"
                    // gives true. Flag "1" gives true for any non-empty reply.
                    if (string.IsNullOrEmpty(isWithOutCnt) && string.IsNullOrEmpty(XSDInfo))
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
