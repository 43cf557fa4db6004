/*
 * Asks how much a use of a given type costs. Do sends UserGuid and UseType from the constructor
 * arguments to GetUserArea as "howmoney". It then stores the reply's CostQingBiaoMoney and
 * CostAlvorioMoney values as text, without parsing them. Any lookup or call failure is caught and
 * recorded in _exceptionInfo.
 */
using System;
using System.Collections.Generic;
using TalmeLia.Bizlogic.Common;
using log4net;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoService
{


    ///// <summary>
    ///// 类名：Service_GetHowQingBiaoCoin
    ///// 描述：清标评标大概需要多少清标币
    ///// </summary>
    public class Service_GetHowQingBiaoCoin : Service_Base
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(Service_GetHowQingBiaoCoin));

        public Service_GetHowQingBiaoCoin(Dictionary<string, object> arguments)
            : base(arguments)
        { }

        /// <summary>消耗清标币</summary>
        public string CostQingBiaoMoney { get; private set; }
        /// <summary>消耗投标费用</summary>
        public string CostAlvorioMoney { get; private set; }

        protected override bool Do()
        {
            try
            {
                // UseType uses ToString, so a null value throws, unlike UserGuid, which
                // Convert.ToString turns into "". A missing key of either name throws
                // KeyNotFoundException.
                Dictionary<string, string> ArgumentS = new Dictionary<string, string>()
                {
                    { "UserGuid",Convert.ToString( _arguments["UserGuid"])},
                    { "UseType",_arguments["UseType"].ToString()}
                };

                Dictionary<string, object> resultDictionary = GetUserArea("tool",
                                                                                     "howmoney",
                                                                                     ArgumentS);

                if (resultDictionary.Count > 0)
                {
                    // Both keys are required. If CostAlvorioMoney is missing, CostQingBiaoMoney
                    // has already been set when the lookup throws, so a false result can still
                    // leave one property filled.
                    CostQingBiaoMoney = resultDictionary["CostQingBiaoMoney"].ToString();
                    CostAlvorioMoney = resultDictionary["CostAlvorioMoney"].ToString();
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
