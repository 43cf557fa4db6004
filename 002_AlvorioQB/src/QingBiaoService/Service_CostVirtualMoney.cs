/*
 * Charges virtual currency by calling the same CostVirtualMoney method of WS_DataExchange as
 * Service_CostQingBiaoCoin. The difference is that this service identifies the charge by
 * PingFenFileID. Token and user id come from the argument dictionary. Do succeeds only when the
 * reply's "success" value is "1"; every other outcome returns false with _exceptionInfo set.
 */
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Alvorio.QB.QingBiaoService
{
    /// <summary>
    /// 消费请标币
    /// </summary>
    public class Service_CostVirtualMoney : Service_Base
    {
        public Service_CostVirtualMoney(Dictionary<string, object> arguments)
            : base(arguments)
        {

        }
        protected override bool Do()
        {
            try
            {
                // Missing keys throw and are caught. A null PingFenFileID is sent as an empty
                // string, while a null QB_Token or QB_UserID throws on ToString.
                Dictionary<string, string> inputParam = new Dictionary<string, string>() 
                { 
                    { "PingFenFileID", Convert.ToString(_arguments["PingFenFileID"]) },
                    { "QB_Token", _arguments["QB_Token"].ToString() }, 
                    { "QB_UserID", _arguments["QB_UserID"].ToString() }
                };

                Dictionary<string, object> outputParam = GetUserArea("WS_DataExchange", "CostVirtualMoney", inputParam);
                if (outputParam.Count <= 0)
                {
                    _exceptionInfo = "扣费失败";
                    return false;
                }
                // Any value other than "1", such as "0", counts as a failed charge but leaves
                // _exceptionInfo unset.
                return outputParam["success"].ToString() == "1";
            }
            catch (Exception ex)
            {
                this._exceptionInfo = ex.ToString();
                Log.Write2LogFiles("++++++执行 Service_CostVirtualMoney 任务出错++++++\r\n" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
        }
    }
}
