/*
 * Reads how many uses a user has spent and how many remain. Do takes the UserGuid from GlobalCache
 * rather than from its arguments, so it relies on a prior login. It sends the "getqingbiaousage"
 * operation through GetUserArea and converts the reply's Used and Remain values to integers.
 */
using log4net;
using System;
using System.Collections.Generic;
using TalmeLia.Bizlogic.Common;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoService
{


    ///// <summary>
    ///// 类名：Service_QingBiaoUsage
    ///// 描述：获取使用情况
    ///// </summary>
    public class Service_QingBiaoUsage : Service_Base
    {
        /// <summary>
        /// Both stay 0 until a successful Do.
        /// </summary>
        private int _used, _remain;
        private static readonly ILog _logger = LogManager.GetLogger(typeof(Service_QingBiaoUsage));

        /// <summary>
        /// Passes null arguments. This is enough because Do reads only GlobalCache.
        /// </summary>
        public Service_QingBiaoUsage()
            : base(null)
        {
        }

        public Service_QingBiaoUsage(Dictionary<string, object> arguments)
            : base(arguments)
        { }

        public int Used { get { return _used; } }

        public int Remain { get { return _remain; } }

        protected override bool Do()
        {
            try
            {
                // An empty or null UserGuid in GlobalCache is sent as is, because nothing here
                // checks it.
                Dictionary<string, string> ArgumentS = new Dictionary<string, string>() { { "UserGuid", GlobalCache.Instance.UserGuid } };

                Dictionary<string, object> resultDictionary = GetUserArea("tool",
                                                                                     "getqingbiaousage",
                                                                                     ArgumentS);
                if (resultDictionary.Count > 0)
                {
                    // Convert.ToInt32 maps a null value to 0 and a text such as "12" to 12.
                    // Non-numeric text throws FormatException into the catch. If Used converts but
                    // Remain fails, _used is already updated when Do returns false.
                    _used = Convert.ToInt32(resultDictionary["Used"]);
                    _remain = Convert.ToInt32(resultDictionary["Remain"]);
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
