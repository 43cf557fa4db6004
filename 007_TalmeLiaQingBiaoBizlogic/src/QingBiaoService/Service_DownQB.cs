/*
 * Retrieves the list of package files for an area. Do sends a fixed UserGuid entry plus the
 * caller's AreaCode to GetUserArea as "downloadqingbiaodll". It then parses the reply's DllInfo
 * entry as a JSON array of DllInfo objects, and callers read the result through DllInfos after Do
 * returns true.
 */
using Alvorio.ZTBIntelligentEvaluation.Entity;
using TalmeLia.Bizlogic.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoService
{
    ///// <summary>
    ///// 类名：Service_DownQB
    ///// 描述：下载清标核心算法包
    ///// </summary>
    public class Service_DownQB : Service_Base
    {
        public Service_DownQB(Dictionary<string, object> arguments)
            : base(arguments)
        {
        }

        /// <summary>
        /// Starts as an empty list, so DllInfos is never null before Do runs. A successful Do
        /// replaces the whole list rather than adding to it.
        /// </summary>
        private List<DllInfo> _dllInfos = new List<DllInfo>();
        public List<DllInfo> DllInfos { get { return _dllInfos; } }

        protected override bool Do()
        {
            try
            {
                // AreaCode must be present in the constructor arguments. If it is absent, the
                // lookup throws and Do fails through the catch with the exception text.
                Dictionary<string, string> ArgumentS = new Dictionary<string, string>()
                {
                    { "UserGuid","UserGuid" },
                    { "AreaCode",Convert.ToString( _arguments["AreaCode"])}
                };

                Dictionary<string, object> resultDictionary = GetUserArea("tool",
                                                                                     "downloadqingbiaodll",
                                                                                     ArgumentS);

                if (resultDictionary.Count > 0)
                {
                    // The reply must contain DllInfo, because a missing key throws. An empty
                    // DllInfo value skips the parse and drops through to the final return false,
                    // with no message.
                    if (!string.IsNullOrEmpty(resultDictionary["DllInfo"].ToString()))
                    {
                        _dllInfos = JsonConvert.DeserializeObject<List<DllInfo>>(resultDictionary["DllInfo"].ToString());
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
            // Reached only when the reply was non-empty but its DllInfo text was empty.
            // _exceptionInfo is left unchanged.
            return false;
        }
    }
}
