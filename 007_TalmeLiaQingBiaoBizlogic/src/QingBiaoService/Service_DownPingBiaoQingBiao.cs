/*
 * Fetches one downloadable package and its version. The caller may set isWithOutCnt before
 * running. Do then sends the "downloadpingbiaoqingbiaodll" operation through GetUserArea and
 * copies PingBiaoQingBiaoInfo and PingBiaoQingBiaoVersion from the reply into the public
 * properties whenever those keys exist. Success depends on isWithOutCnt. When it is empty, the
 * package info must come back. When it is set, any non-empty reply succeeds.
 */
using System.Collections.Generic;
using TalmeLia.Bizlogic.Common;
using System;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Newtonsoft.Json;
namespace TalmeLia.QingBiao.Bizlogic.QingBiaoService
{
    ///// <summary>
    ///// 类名：Service_DownPingBiaoQingBiao
    ///// 描述：下载清标核心算法包
    ///// </summary>
    public class Service_DownPingBiaoQingBiao : Service_Base
    {
        /// <summary>
        /// Set by Do only when the reply has this key. Otherwise it keeps its earlier value, which
        /// is null on a new instance.
        /// </summary>
        public string PingBiaoQingBiaoInfo { get; set; }

        public string PingBiaoQingBiaoVersion { get; set; }

        /// <summary>
        /// Optional flag set by the caller before Do runs. Its text is forwarded as the WithOutCnt
        /// request entry, and a non-empty value also relaxes the success check in Do.
        /// </summary>
        public string isWithOutCnt { get; set; }
        public Service_DownPingBiaoQingBiao(Dictionary<string, object> arguments)
            : base(arguments)
        { }

        protected override bool Do()
        {
            try
            {
                // Do reads nothing from _arguments. The UserGuid entry is the fixed text shown, so
                // the constructor arguments play no part in the request.
                Dictionary<string, string> ArgumentS = new Dictionary<string, string>() { { "UserGuid", "UserGuid" } };

                // WithOutCnt is added only for a non-empty flag, so the server sees no such key
                // when the flag is null or "".
                if (!string.IsNullOrEmpty(isWithOutCnt))
                {
                    ArgumentS.Add("WithOutCnt", isWithOutCnt);
                }

                Dictionary<string, object> resultDictionary = GetUserArea("tool",
                                                                                     "downloadpingbiaoqingbiaodll",
                                                                                     ArgumentS);

                if (resultDictionary.Count > 0)
                {
                    // A key whose value is null makes ToString throw. The catch then reports the
                    // failure.
                    if (resultDictionary.ContainsKey("PingBiaoQingBiaoInfo"))
                    {
                        PingBiaoQingBiaoInfo = resultDictionary["PingBiaoQingBiaoInfo"].ToString();
                    }

                    if (resultDictionary.ContainsKey("PingBiaoQingBiaoVersion"))
                    {
                        PingBiaoQingBiaoVersion = resultDictionary["PingBiaoQingBiaoVersion"].ToString();
                    }

                    // Example: with isWithOutCnt "1", a reply containing only
                    // PingBiaoQingBiaoVersion returns true and Info stays null. With isWithOutCnt
                    // empty, the same reply returns false and sets no message.
                    if (string.IsNullOrEmpty(isWithOutCnt) && string.IsNullOrEmpty(PingBiaoQingBiaoInfo))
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
