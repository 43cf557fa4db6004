/*
 * Reports one run of the evaluation to the server. Do combines ZBHash, TBHash, AreaCode and
 * DllVersion from the constructor arguments with the logged-in UserGuid and machine details from
 * GlobalCache. It sends them as "useqingbiao" through GetUserArea. Success means only that the
 * call returned without throwing, because the reply is not examined.
 */
using System;
using System.Collections.Generic;
using TalmeLia.Bizlogic.Common;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoService
{

    ///// <summary>
    ///// 类名：Service_UseQingBiao
    ///// 描述：执行清标
    ///// </summary>
    public class Service_UseQingBiao : Service_Base
    {

        public Service_UseQingBiao(Dictionary<string, object> arguments)
            : base(arguments)
        { }

        protected override bool Do()
        {
            try
            {
                // Each of the four argument keys must exist, or KeyNotFoundException sends Do to
                // the catch. BiaoDuanNo is always "".
                Dictionary<string, string> ArgumentS = new Dictionary<string, string>() {
                    { "UserGuid",GlobalCache.Instance.UserGuid},
                    { "BiaoDuanNo",""},
                    { "ZBHash",Convert.ToString( _arguments["ZBHash"])},
                    { "TBHash",Convert.ToString( _arguments["TBHash"])},
                    { "AreaCode",Convert.ToString( _arguments["AreaCode"])},
                    { "DllVersion",Convert.ToString( _arguments["DllVersion"])},


                    { "IP",GlobalCache.Instance.IP},
                    { "IPAreaName",GlobalCache.Instance.IPAreaName},
                    { "OSVersion",GlobalCache.Instance.OSVersion},
                    { "SoftwareVersion",GlobalCache.Instance.SoftwareVersion},
                    { "MAC",GlobalCache.Instance.Mac}
                };

                Dictionary<string, object> resultDictionary = GetUserArea("tool",
                                                                                     "useqingbiao",
                                                                                     ArgumentS);
                // Returns true even for an empty reply. Only an exception produces false.
                return true;
            }
            catch (Exception ex)
            {
                _exceptionInfo = ex.ToString();
                return false;
            }
        }
    }
}
