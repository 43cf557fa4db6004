/*
 * Queries the BZB_WS service's GetPingBiaoQingBiaoInfo method for the Alvorio.PingBiao.QingBiao
 * package and stores the reply's tool content and version in PingBiaoQingBiaoInfo and
 * PingBiaoQingBiaoVersion. Do does not read the constructor's arguments. The only caller-supplied
 * input is isWithOutCnt, which must be set before Do runs so that it is forwarded to the service.
 * That flag also changes what counts as success: without it, the tool content must be present.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alvorio.ZTBIntelligentEvaluation.Common;


namespace Alvorio.QB.QingBiaoService
{
    /// <summary>
    /// 下载最新的评标清标工具和配置信息
    /// </summary>
    public class Service_DownPingBiaoQingBiao : Service_Base
    {
        private string _pingBiaoQingBiaoInfo;
        private string _pingBiaoQingBiaoVersion;
        private string _isWithOutCnt;

        #region 属性
        public string PingBiaoQingBiaoInfo
        {
            get { return _pingBiaoQingBiaoInfo; }
            set { _pingBiaoQingBiaoInfo = value; }
        }
        public string PingBiaoQingBiaoVersion
        {
            get { return _pingBiaoQingBiaoVersion; }
            set { _pingBiaoQingBiaoVersion = value; }
        }
        /// <summary>
        /// Optional pass-through value. Only a non-empty value is added to the request, and it
        /// relaxes the success check in Do.
        /// </summary>
        public string isWithOutCnt
        {
            get { return _isWithOutCnt; }
            set { _isWithOutCnt = value; }
        }

        #endregion
        public Service_DownPingBiaoQingBiao(Dictionary<string, object> arguments) : base(arguments) 
        {

        }
        protected override bool Do()
        {
            try
            {
                Dictionary<string, string> inputParam = new Dictionary<string, string>()
                {
                    { "B_PackageName", "Alvorio.PingBiao.QingBiao"}
                };

                if (!String.IsNullOrEmpty(isWithOutCnt))
                {
                    inputParam.Add("isWithOutCnt", isWithOutCnt);
                }
                // An empty reply is treated as a failed download.
                Dictionary<string, object> output = GetUserArea("BZB_WS", "GetPingBiaoQingBiaoInfo", inputParam);
                if (output.Count <= 0)
                {
                    this._exceptionInfo = "下载评标清标工具最新版本失败";
                    return false;
                }
                // The package entry holds the tool (Base64) and the "Version" entry its version.
                if (output.ContainsKey("Alvorio.PingBiao.QingBiao"))
                {
                    // A reply lacking either key leaves the matching property at its previous
                    // value rather than clearing it.
                    PingBiaoQingBiaoInfo = output["Alvorio.PingBiao.QingBiao"].ToString();
                }
                if (output.ContainsKey("Version"))
                {
                    PingBiaoQingBiaoVersion = output["Version"].ToString();
                }
                // Example: if isWithOutCnt is empty and the reply carries only "Version", the
                // result is false. If isWithOutCnt is "1", that same reply yields true.
                if (String.IsNullOrEmpty(isWithOutCnt) && String.IsNullOrEmpty(PingBiaoQingBiaoInfo))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Unlike the charge services, failures here are not written to the log file; only
                // _exceptionInfo records them.
                this._exceptionInfo = ex.ToString();
                return false;
            }
        }
    }
}
