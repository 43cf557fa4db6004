/*
 * Fetches the file list of the Alvorio.PingBiao.QingBiao tool package for a user from BZB_WS's
 * GetPingBiaoQingBiaoToolFileANDInfo method. The reply's "DllInfos" entry holds JSON. Do parses it
 * into a List<DllInfo>, which callers read through DllInfos after Do returns true.
 */
using Alvorio.ZTBIntelligentEvaluation.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Newtonsoft.Json;


namespace Alvorio.QB.QingBiaoService
{
    /// <summary>
    /// 下载清标评标内部工具包
    /// </summary>
    public class Service_DownQB : Service_Base
    {
        private List<DllInfo> _dllInfos;

        public List<DllInfo> DllInfos
        {
            get { return _dllInfos; }
        }

        public Service_DownQB(Dictionary<string, object> arguments)
            : base(arguments)
        {
            // Starting with an empty list means DllInfos is not null before Do runs or when Do
            // fails early.
            _dllInfos = new List<DllInfo>();
        }

        protected override bool Do()
        {
            try
            {
                // QB_UserID is required as a key. A null value is sent as an empty string.
                Dictionary<string, string> inputParam = new Dictionary<string, string>() { { "B_PackageName", "Alvorio.PingBiao.QingBiao" }, { "QB_UserID", Convert.ToString(_arguments["QB_UserID"]) } };

                Dictionary<string, object> output = GetUserArea("BZB_WS", "GetPingBiaoQingBiaoToolFileANDInfo", inputParam);
                if (output.Count <= 0)
                {
                    _exceptionInfo = "下载清标评标工具失败";
                    return false;
                }
                // A missing "DllInfos" key throws and ends in the catch. An empty value returns
                // false without setting _exceptionInfo.
                if (String.IsNullOrEmpty(output["DllInfos"].ToString()))
                {
                    return false;
                }
                // Replaces the whole list rather than appending to it. Malformed JSON throws and
                // is caught, which keeps the earlier list.
                _dllInfos = Newtonsoft.Json.JsonConvert.DeserializeObject<List<DllInfo>>(output["DllInfos"].ToString());
                return true;
            }
            catch (Exception ex)
            {
                this._exceptionInfo = ex.ToString();
                return false;
            }
        }
    }
}
