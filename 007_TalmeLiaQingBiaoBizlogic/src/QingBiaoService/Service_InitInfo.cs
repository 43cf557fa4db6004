/*
 * Loads the list of QingBiaoInfo records. Do clears the list, sends the "initinfo" operation
 * through GetUserArea with a fixed UserGuid entry, and parses the reply's QingBiaoInfo entry as a
 * JSON array. Do succeeds only when at least one record comes back. The records are available
 * through the public field and through QingBiaoInfos, which return the same list.
 */
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System.Collections.Generic;
using TalmeLia.Bizlogic.Common;
using System;
using Newtonsoft.Json;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoService
{


    ///// <summary>
    ///// 类名：Service_InitInfo
    ///// 描述：初始化清标系统
    ///// </summary>
    public class Service_InitInfo : Service_Base
    {      

        /// <summary>
        /// Public and also exposed by QingBiaoInfos. A caller that replaces or edits this field
        /// changes what QingBiaoInfos returns.
        /// </summary>
        public List<QingBiaoInfo> _qingbiaoInfos;


        /// <summary>
        /// Passes null arguments. Do never reads _arguments, so this instance still builds its
        /// request.
        /// </summary>
        public Service_InitInfo()
            : base(null)
        {
        }

        public Service_InitInfo(Dictionary<string, object> arguments)
            : base(arguments)
        { }

        public List<QingBiaoInfo> QingBiaoInfos { get { return _qingbiaoInfos; } }

        protected override bool Do()
        {
            // Reset before the request, so a failed Do leaves an empty list rather than an earlier
            // result. This holds unless the failure comes after parsing.
            _qingbiaoInfos = new List<QingBiaoInfo>();
            try
            {
                Dictionary<string, string> ArgumentS = new Dictionary<string, string>() { { "UserGuid", "UserGuid" } };

                Dictionary<string, object> resultDictionary = GetUserArea("tool",
                                                                                     "initinfo",
                                                                                     ArgumentS);

                if (resultDictionary.Count > 0)
                {
                    // The QingBiaoInfo key is required, and its value must be JSON that maps to a
                    // list of QingBiaoInfo. A parse error is caught.
                    _qingbiaoInfos = JsonConvert.DeserializeObject<List<QingBiaoInfo>>(resultDictionary["QingBiaoInfo"].ToString());
                    // An empty array keeps the parsed empty list and returns false without a
                    // message.
                    if (_qingbiaoInfos.Count > 0)
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    _exceptionInfo = " 返回数据为空";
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
