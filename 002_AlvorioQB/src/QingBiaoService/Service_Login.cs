/*
 * Logs a user in by sending the supplied user name and password, plus client details taken from
 * GlobalQingBiao.gInfo, to the stored procedure SP_UserQingBiaoLogin through the inherited
 * GetUserArea, and records the outcome in a LoginEntity. Callers build the service with an
 * arguments dictionary holding UserName and passWord, run Do, then read loginEntity for the
 * success flag, user details or an error message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.QB.QingBiaoModel;
using Newtonsoft.Json;

namespace Alvorio.QB.QingBiaoService
{
    public class Service_Login :Service_Base
    {

        /// <summary>
        /// Created empty in the constructor so Do can fill it in place; callers read it through
        /// loginEntity, which only this class can replace.
        /// </summary>
        private LoginEntity _loginEntity;
        public LoginEntity loginEntity
        {
            get { return _loginEntity; }
            private set { _loginEntity = value; }
        }
         
        public Service_Login(Dictionary<string, object> arguments) : base(arguments) 
        {
            _loginEntity = new LoginEntity();
        }
        protected override bool Do()
        {
            base.Do();

            try
            {
                // Keys are the procedure's parameter names; the local MAC parameter is always sent
                // as an empty string.
                Dictionary<string, string> dbNamedParams = new Dictionary<string, string>(){
                        {"w_UserName", Convert.ToString(_arguments["UserName"])},
                        {"w_passWord", Convert.ToString(_arguments["passWord"])},
                        {"w_MacAddress", Convert.ToString(GlobalQingBiao.gInfo.IP)},
                        {"w_MacAddressName", Convert.ToString(GlobalQingBiao.gInfo.IPAreaName)},
                        {"w_MacKey", Convert.ToString(GlobalQingBiao.gInfo.OSVersion)},
                        {"w_ComName", Convert.ToString(GlobalQingBiao.gInfo.SoftwareVersion)},
                        {"w_LocalMacAddress", ""},
                        {"w_NetCardMacAddress", Convert.ToString(GlobalQingBiao.gInfo.Mac)}
                };

                Dictionary<string, object> outoutVars = GetUserArea("0014", "SP_UserQingBiaoLogin", dbNamedParams);

                if (outoutVars.Count > 0)
                {
                    // A result with an empty UserGuid counts as a failed login: Do returns false
                    // without setting IfLoginSuccess or ErrorMsg. A result lacking the UserGuid
                    // key throws and ends in the catch block.
                    if (String.IsNullOrEmpty(outoutVars["UserGuid"].ToString()))
                    {
                        return false;
                    }

                    _loginEntity.UserGuid = outoutVars["UserGuid"].ToString();

                    // If the result has no UserName, the name the caller typed is kept.
                    _loginEntity.UserName = outoutVars.ContainsKey("UserName") ? outoutVars["UserName"].ToString() : Convert.ToString(_arguments["UserName"]);

                    _loginEntity.HeadPicUrl = !outoutVars.ContainsKey("HeadPicUrl") ? "" : outoutVars["HeadPicUrl"].ToString();

                    _loginEntity.IfLoginSuccess = true;
                }
                else if (!String.IsNullOrEmpty(_exceptionInfo))
                {
                    // An empty result while _exceptionInfo already holds text returns false and
                    // leaves the entity untouched, so the message is found in _exceptionInfo
                    // rather than in ErrorMsg.
                    return false;
                }
                else
                {
                    _loginEntity.IfLoginSuccess = false;
                    _loginEntity.ErrorMsg = "登录出错!";
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("登录发生异常：" + Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace);
                _loginEntity.IfLoginSuccess = false;

                // When the exception message contains either of the two fixed marker phrases,
                // those phrases are cut out and the rest is shown; for example, a message made of
                // a marker followed by extra text yields just the extra text. Any other exception
                // gets the generic message.
                if (ex.Message.Contains("服务暂时不可用") || ex.Message.Contains("连接打印服务失败"))
                    _loginEntity.ErrorMsg = ex.Message.Replace("服务暂时不可用", "").Replace("连接打印服务失败", "");
                else
                    _loginEntity.ErrorMsg = "登录出错!";

                return false;
            }

        }
     
    }
}
