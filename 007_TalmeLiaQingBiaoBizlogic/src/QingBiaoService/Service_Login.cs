/*
 * Signs a user in and caches their identity for later services. Do runs the base step first. It
 * then sends LoginID and Password from the constructor arguments, along with machine details from
 * GlobalCache, to GetUserArea as "userlogin". On a non-empty UserGuid it writes UserGuid, UserName
 * and HeadPicUrl into GlobalCache, where Service_QingBiaoUsage and Service_UseQingBiao read
 * UserGuid. Those services therefore depend on a successful login first. Failures end with a
 * user-facing message in _exceptionInfo, except a reply with an empty UserGuid, which sets none.
 */
using System;
using System.Collections.Generic;
using TalmeLia.Bizlogic.Common;
using log4net;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoService
{
    ///// <summary>
    ///// 登录逻辑
    ///// </summary>
    public class Service_Login : Service_Base
    {

        private static readonly ILog _logger = LogManager.GetLogger(typeof(Service_Login));

        public Service_Login(Dictionary<string, object> arguments)
            : base(arguments)
        { }

        protected override bool Do()
        {
            // The base Do runs before the request, and its return value is not checked.
            base.Do();
            try
            {
                // A missing LoginID or Password key throws here. The catch then shows the generic
                // message rather than the exception text. DllVersion is always sent as "".
                Dictionary<string, string> ArgumentS = new Dictionary<string, string>() { { "LoginID",Convert.ToString( _arguments["LoginID"]) } ,
                    { "Password",Convert.ToString( _arguments["Password"])} ,

                    { "IP",GlobalCache.Instance.IP},
                    { "IPAreaName",GlobalCache.Instance.IPAreaName},
                    { "OSVersion",GlobalCache.Instance.OSVersion},
                    { "SoftwareVersion",GlobalCache.Instance.SoftwareVersion},
                    {"DllVersion","" },
                    { "MAC",GlobalCache.Instance.Mac}
                };

                Dictionary<string, object> resultDictionary = GetUserArea("tool",
                                                                                     "userlogin",
                                                                                     ArgumentS);

                if (resultDictionary.Count > 0)
                {
                    // The reply must contain UserGuid, or the lookup throws. An empty value skips
                    // the cache update and falls through to the final return false.
                    if (!string.IsNullOrEmpty(resultDictionary["UserGuid"].ToString()))
                    {
                        GlobalCache.Instance.UserGuid = resultDictionary["UserGuid"].ToString();
                      
                        // When the reply has no UserName, the login ID is cached as the display
                        // name instead.
                        GlobalCache.Instance.UserName = resultDictionary.ContainsKey("UserName") ? resultDictionary["UserName"].ToString() : Convert.ToString(_arguments["LoginID"]);
                        // An absent HeadPicUrl key caches "", so the cache never holds a stale
                        // picture URL from an earlier user after a successful login.
                        GlobalCache.Instance.HeadPicUrl = !resultDictionary.ContainsKey("HeadPicUrl")? "" : resultDictionary["HeadPicUrl"].ToString();
                        return true;
                    }
                }
                else
                {
                    // A message already present in _exceptionInfo is kept. The fixed
                    // wrong-credentials text is used only when nothing was set.
                    if (string.IsNullOrEmpty(_exceptionInfo))
                    {
                        _exceptionInfo = "用户名或密码不正确";
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The full exception is logged, while the user sees only a short message.
                _logger.Error(ex);
                // When the message carries either of the two known service prefixes, the prefixes
                // are stripped and the rest is shown. For example, "投标服务业务出错：X" becomes "X".
                if (ex.Message.Contains("投标服务程序部分出错：") || ex.Message.Contains("投标服务业务出错："))
                {
                    _exceptionInfo = ex.Message.Replace("投标服务程序部分出错：", "").Replace("投标服务业务出错：", "");
                }
                else
                {
                    // Every other exception gives one fixed try-again-later message.
                    _exceptionInfo = "暂无法登录，请稍后再试……";
                }
                return false;
            }
            // Reached only when the reply was non-empty but UserGuid was empty. GlobalCache is
            // left unchanged.
            return false;
        }
    }
}
