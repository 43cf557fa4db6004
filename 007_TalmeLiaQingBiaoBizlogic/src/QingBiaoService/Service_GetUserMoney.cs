/*
 * Reads a user's remaining balances. Do sends the UserGuid from the constructor arguments to
 * GetUserArea as "getusermoney". It then stores the reply's UserMoney and QingBiaoMoney values as
 * text in the two read-only properties. Any lookup or call failure lands in the catch.
 */
using System;
using System.Collections.Generic;
using TalmeLia.Bizlogic.Common;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoService
{


    ///// <summary>
    ///// 类名：Service_GetUserMoney
    ///// 描述：获取用户剩余投标费
    ///// </summary>
    public class Service_GetUserMoney : Service_Base
    {
        public Service_GetUserMoney(Dictionary<string, object> arguments)
            : base(arguments)
        { }

        public string UserMoney { get; private set; }

        public string QingBiaoMoney { get; private set; }

        protected override bool Do()
        {
            try
            {
                // UserGuid passes through Convert.ToString, so null becomes "". A missing key
                // still throws KeyNotFoundException.
                Dictionary<string, string> ArgumentS = new Dictionary<string, string>() { { "UserGuid", Convert.ToString(_arguments["UserGuid"]) } };

                Dictionary<string, object> resultDictionary = GetUserArea("tool",
                                                                                     "getusermoney",
                                                                                     ArgumentS);

                if (resultDictionary.Count > 0)
                {
                    // Both keys must be present and non-null. If QingBiaoMoney is missing,
                    // UserMoney has already been assigned when Do returns false.
                    UserMoney = resultDictionary["UserMoney"].ToString();
                    QingBiaoMoney = resultDictionary["QingBiaoMoney"].ToString();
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
