/*
 * Looks up what a user must pay for a segment and exposes the two amounts as strings. Do sends the
 * UserName and SegName arguments to GetUserArea under Service_Teckinfo and GetMoney. A non-empty
 * reply fills CostQingBiaoMoney and CostAlvorioMoney and returns true. An empty reply or any
 * exception returns false with a reason in _exceptionInfo, so read the properties only after a
 * true result.
 */
using System;
using System.Collections.Generic;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Entity;

namespace Alvorio.QB.QingBiaoService
{
    /// <summary>
    /// 获取指定用户经办指定的情报经需要的情报币和易登通用户币
    /// </summary>
    public class Service_GetHowQingBiaoCoin : Service_Base
    {
        private string jx;
        private string jy;

        public Service_GetHowQingBiaoCoin(Dictionary<string, object> arguments)
            : base(arguments)
        {
        }

        /// <summary>
        /// 返回值：所需的情报币
        /// </summary>
        public string CostQingBiaoMoney { get => jx; private set => jx = value; }


        /// <summary>
        /// 返回值：所需的易登通用户币
        /// </summary>
        public string CostAlvorioMoney { get => jy; private set => jy = value; }

        protected override bool Do()
        {
            try
            {
                // Convert.ToString turns a null UserName into an empty string, but a null SegName
                // throws at ToString and ends in the catch below.
                Dictionary<string, string> value = new Dictionary<string, string>
                {
                    {"ContentName", ((string)Convert.ToString(_arguments["UserName"])) },
                    { "SegName", _arguments["SegName"].ToString() }
                };
                Dictionary<string, object> userArea = GetUserArea("Service_Teckinfo", "GetMoney", value);
                if (userArea.Count > 0)
                {
                    CostQingBiaoMoney = userArea["QingBiaoMoney"].ToString();
                    CostAlvorioMoney = userArea["AlvorioMoney"].ToString();
                    return true;
                }
                _exceptionInfo = "west";
                return false;
            }
            catch (Exception ex)
            {
                _exceptionInfo = ex.ToString();
                // The exception is recorded twice: its full text goes into _exceptionInfo, and its
                // message and stack trace go to the log file.
                Log.Write2LogFiles("获取情报报表消耗的币值异常" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
        }
    }
}
