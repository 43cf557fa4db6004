/*
 * Fetches a version string through GetUserArea with Service_Teckinfo and GetVersion, sending the
 * UserName argument with the fixed segment name Service_TenderTeckInfo. Do stores the reply's
 * Version in _version only when it is non-empty. GetVersion returns whatever is stored, and that
 * stays the constructor's empty string whenever Do fails.
 */
using System;
using System.Collections.Generic;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace Alvorio.QB.QingBiaoService
{
    /// <summary>
    /// 获取情报报表接口的版本号。
    /// </summary>
    public class Service_GetQBVersion : Service_Base
    {
        private String _version;

        public Service_GetQBVersion(Dictionary<String, Object> arguments)
            : base(arguments)
        {
            _version = "";
        }

        public String GetVersion()
        {
            return _version;
        }

        protected override bool Do()
        {
            try
            {
                Dictionary<String, String> value = new Dictionary<string, string>
                {
                    {  "SegName", "Service_TenderTeckInfo" },
                    {  "ContentName", Convert.ToString(_arguments["UserName"]) }
                };
                Dictionary<String, Object> userArea = GetUserArea("Service_Teckinfo", "GetVersion", value);
                if (userArea.Count > 0)
                {
                    // An empty Version counts as failure, but unlike the empty-reply branch it
                    // leaves _exceptionInfo unchanged.
                    if (String.IsNullOrEmpty(userArea["Version"].ToString()))
                    {
                        return false;
                    }
                    _version = userArea["Version"].ToString();
                    return true;
                }
                _exceptionInfo = "west";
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
