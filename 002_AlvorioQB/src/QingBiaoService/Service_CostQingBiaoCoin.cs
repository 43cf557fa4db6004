/*
 * Charges the user's virtual currency for a BuildTenderFileID by calling CostVirtualMoney on the
 * WS_DataExchange service through GetUserArea. It sends the file id, QB_Token and QB_UserID, all
 * taken from the constructor's argument dictionary. Do returns true only when the reply's
 * "success" entry reads "1". Every failure, including a thrown exception, returns false and leaves
 * a message in _exceptionInfo.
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
    public class Service_CostQingBiaoCoin : Service_Base
    {
        public Service_CostQingBiaoCoin(Dictionary<string, object> arguments)
            : base(arguments)
        {

        }
        protected override bool Do()
        {
            try
            {
                // If any of the three keys is absent, the lookup throws and Do returns false. A
                // null BuildTenderFileID becomes an empty string through Convert.ToString, but a
                // null token or user id throws on ToString.
                Dictionary<string, string> inputParam = new Dictionary<string, string>() 
                { 
                    { "BuildTenderFileID", Convert.ToString(_arguments["BuildTenderFileID"]) },
                    { "QB_Token", _arguments["QB_Token"].ToString() }, 
                    { "QB_UserID", _arguments["QB_UserID"].ToString() }
                };

                Dictionary<string, object> outputParam = GetUserArea("WS_DataExchange", "CostVirtualMoney", inputParam);
                if (outputParam.Count <= 0)
                {
                    _exceptionInfo = "扣费失败";
                    return false;
                }
                // A reply with entries but no "success" key throws KeyNotFoundException, which the
                // catch turns into false.
                return outputParam["success"].ToString() == "1";
            }
            catch (Exception ex)
            {
                this._exceptionInfo = ex.ToString();
                Log.Write2LogFiles("++++++执行 Service_CostQingBiaoCoin 任务出错++++++\r\n" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
        }
    }
}
