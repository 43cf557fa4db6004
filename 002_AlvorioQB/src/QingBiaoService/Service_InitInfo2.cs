/*
 * Fetches the QingBiaoInfo list from GetUserArea using Service_TenderTeckInfo and GetQB, always
 * sending UserName YingYe whatever the caller passed. The reply's TenderTeckInfo text is parsed as
 * JSON with Json.NET. Success requires a non-empty list. QingBiaoInfos is null until Do first
 * runs, and each run replaces it with a new list first.
 */
using System;
using System.Collections.Generic;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Newtonsoft.Json;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace Alvorio.QB.QingBiaoService
{
    public class Service_InitInfo2 : Service_Base
    {
        public List<QingBiaoInfo> _qingbiaoInfos;
        /// <summary>
        /// 初始化类
        /// </summary>
        public Service_InitInfo2()
            : base(null)
        {
        }

        /// <summary>
        /// 构造方法。
        /// </summary>
        /// <param name="arguments">客户端参数。</param>
        public Service_InitInfo2(Dictionary<String, Object> arguments)
            : base(arguments)
        {
        }

        public List<QingBiaoInfo> QingBiaoInfos
        {
            get
            {
                return _qingbiaoInfos;
            }
        }

        protected override bool Do()
        {
            _qingbiaoInfos = new List<QingBiaoInfo>();
            try
            {
                Dictionary<String, String> value = new Dictionary<string, string>
                {
                    { "UserName", "YingYe" }
                };
                Dictionary<String, Object> userArea = GetUserArea("Service_TenderTeckInfo", "GetQB", value);
                if (userArea.Count > 0)
                {
                    // When the reply holds the JSON text null, the parsed value is null, Count
                    // throws, and the catch returns false while QingBiaoInfos stays null.
                    _qingbiaoInfos = JsonConvert.DeserializeObject<List<QingBiaoInfo>>(userArea["TenderTeckInfo"].ToString());
                    if (_qingbiaoInfos.Count > 0)
                    {
                        return true;
                    }
                    return false;
                }
                _exceptionInfo = "westYP";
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
