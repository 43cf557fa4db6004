/*
 * Spends a user's coins of one kind. Do copies UserGuid, UseType and AreaCode from the constructor
 * arguments into a string dictionary and passes it to GetUserArea under "tool" and
 * "costqingbiaomoney". It returns true only when the reply's Result entry reads "true". A failed
 * Do leaves its reason in _exceptionInfo, except when Result holds any other value; that case
 * returns false with no message.
 */
using log4net;
using System;
using System.Collections.Generic;
using TalmeLia.Bizlogic.Common;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoService
{


    ///// <summary>
    ///// 类名：Service_CostQingbiaoCoin
    ///// 描述：消费清标币
    ///// </summary>
    public class Service_CostQingBiaoCoin : Service_Base
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(Service_CostQingBiaoCoin));

        public Service_CostQingBiaoCoin(Dictionary<string, object> arguments)
            : base(arguments)
        { }

        protected override bool Do()
        {
            try
            {
                // UserGuid goes through Convert.ToString, so a null value becomes an empty string.
                // UseType and AreaCode use ToString, so a null value throws. A missing key throws
                // KeyNotFoundException. Each of these ends in the catch below.
                Dictionary<string, string> ArgumentS = new Dictionary<string, string>()
                {
                    { "UserGuid",Convert.ToString( _arguments["UserGuid"])},
                    { "UseType",_arguments["UseType"].ToString()},
                    { "AreaCode",_arguments["AreaCode"].ToString()}
                };

                Dictionary<string, object> resultDictionary = GetUserArea("tool",
                                                                                     "costqingbiaomoney",
                                                                                     ArgumentS);

                if (resultDictionary.Count > 0)
                {
                    // Only the exact lowercase text "true" counts as success. For example, "false"
                    // or "True" returns false without touching _exceptionInfo.
                    if (resultDictionary["Result"].ToString() == "true")
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    // An empty reply is the only failure with a fixed message. A reply that lacks
                    // a Result key throws, and the catch below records it.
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
