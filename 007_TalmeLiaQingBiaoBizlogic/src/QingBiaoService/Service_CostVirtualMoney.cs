/*
 * Deducts virtual currency for a user. Do builds UserGuid, UseType and AreaCode from the
 * constructor arguments and sends them through GetUserArea as the "costvirtualmoney" operation
 * under "tool". It treats a Result entry of exactly "true" as success. An empty reply or any
 * thrown exception stores a reason in _exceptionInfo. A Result with any other value returns false
 * and leaves _exceptionInfo as it was.
 */
using log4net;
using System;
using System.Collections.Generic;
using TalmeLia.Bizlogic.Common;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoService
{
    ///// <summary>
    ///// 类名：Service_CostVirtualMoney
    ///// 描述：虚拟币扣费
    ///// </summary>
    public class Service_CostVirtualMoney : Service_Base
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(Service_CostVirtualMoney));

        public Service_CostVirtualMoney(Dictionary<string, object> arguments)
            : base(arguments)
        { }

        protected override bool Do()
        {
            try
            {
                // Only UserGuid tolerates a null value, because Convert.ToString maps it to an
                // empty string. A null UseType or AreaCode throws in ToString. An absent key
                // throws KeyNotFoundException. In every such case the catch records the exception
                // text.
                Dictionary<string, string> ArgumentS = new Dictionary<string, string>()
                {
                    { "UserGuid",Convert.ToString( _arguments["UserGuid"])},
                    { "UseType",_arguments["UseType"].ToString()},
                    { "AreaCode",_arguments["AreaCode"].ToString()}
                };

                Dictionary<string, object> resultDictionary = GetUserArea("tool",
                                                                                     "costvirtualmoney",
                                                                                     ArgumentS);

                if (resultDictionary.Count > 0)
                {
                    // The comparison is case-sensitive. A reply of "True" or "false" fails here
                    // with no message.
                    if (resultDictionary["Result"].ToString() == "true")
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    // A non-empty reply without a Result key does not reach this branch. It throws
                    // on the lookup above and is reported by the catch.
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
