/*
 * Loads QingBiaoInfo records from the "zbfileinfo" operation. Do empties the list, calls
 * GetUserArea with a fixed UserGuid entry, and parses the reply's ZBFileInfo entry as a JSON array
 * of QingBiaoInfo. At least one record must come back for success. Results are read through the
 * public field or QingBiaoInfos, which return the same list.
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
    public class Service_InitInfo2 : Service_Base
    {




        /// <summary>
        /// Public field shared with QingBiaoInfos. Both return the same list instance.
        /// </summary>
        public List<QingBiaoInfo> _qingbiaoInfos;

        /// <summary>
        /// Passes null arguments. This works here because Do takes nothing from _arguments.
        /// </summary>
        public Service_InitInfo2()
            : base(null)
        {
        }

        public Service_InitInfo2(Dictionary<string, object> arguments)
            : base(arguments)
        { }

        public List<QingBiaoInfo> QingBiaoInfos { get { return _qingbiaoInfos; } }

        protected override bool Do()
        {
            // Cleared at the start of every Do, so a failure before parsing leaves an empty list.
            _qingbiaoInfos = new List<QingBiaoInfo>();
            try
            {
                Dictionary<string, string> ArgumentS = new Dictionary<string, string>() { { "UserGuid", "UserGuid" } };


                Dictionary<string, object> resultDictionary = GetUserArea("tool",
                                                                                     "zbfileinfo",
                                                                                     ArgumentS);
                if (resultDictionary.Count > 0)
                {
                    // A missing ZBFileInfo key or malformed JSON throws, and the catch records it.
                    _qingbiaoInfos = JsonConvert.DeserializeObject<List<QingBiaoInfo>>(resultDictionary["ZBFileInfo"].ToString());
                    // A reply holding an empty array returns false, leaves the empty parsed list,
                    // and sets no message.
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
