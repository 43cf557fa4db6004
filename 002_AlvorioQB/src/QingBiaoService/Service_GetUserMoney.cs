/*
 * Reads a user's two balances through GetUserArea with Service_QingBiaoMoney and GetMoney, keyed
 * only by the UserName argument. Do copies the reply's UserMoney and QingBiaoMoney values into the
 * matching properties and returns true. An empty reply or an exception returns false with a reason
 * in _exceptionInfo.
 */
using System;
using System.Collections.Generic;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace Alvorio.QB.QingBiaoService
{
    /// <summary>
    /// 获取用户的易登通币和情报币
    /// </summary>
    public class Service_GetUserMoney : Service_Base
    {
        private String kb;
        private String kc;

        public Service_GetUserMoney(Dictionary<String, Object> arguments)
            : base(arguments)
        {
        }

        /// <summary>
        /// 获取用户的易登通币
        /// </summary>
        public String UserMoney { get => kb;  private set => kb = value; }

        /// <summary>
        /// 获取用户的情报币
        /// </summary>
        public  String QingBiaoMoney { get => kc; private set => kc = value; }

        protected override bool Do()
        {
            try
            {
                Dictionary<String, String> value = new Dictionary<string, string>
                {
                    { "UserName", (String)Convert.ToString(_arguments["UserName"]) }
                };
                Dictionary<String, Object> userArea = GetUserArea("Service_QingBiaoMoney", "GetMoney", value);
                if (userArea.Count > 0)
                {
                    // Both keys must be in the reply. If QingBiaoMoney is missing,
                    // KeyNotFoundException is caught below, so UserMoney may already be set even
                    // though Do returns false.
                    UserMoney = userArea["UserMoney"].ToString();
                    QingBiaoMoney = userArea["QingBiaoMoney"].ToString();
                    return true;
                }
                _exceptionInfo = "sZCKcTnmrcqzRpIz";
                return false;
            }
            catch (Exception ex)
            {
                _exceptionInfo = ex.ToString();
                return false;
            }
        }
    }
}
