/*
 * Requests the AnBiao file and version of the Alvorio.PingBiao.QingBiao tool for the current
 * QB_UserID from BZB_WS's GetPingBiaoQingBiaoToolAnBiaoFileAndInfo method. Results land in
 * AnBiaoInfo and AnBiaoVersion. Callers set isWithOutCnt before Do to forward it with the request.
 * When it is set, Do succeeds even if the reply lacks the file content.
 */
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms;


namespace Alvorio.QB.QingBiaoService
{
    /// <summary>
    /// 下载清标评标工具安标文件
    /// </summary>
    public class Service_DownQBToolAnBiao : Service_Base
    {
        private string _anBiaoInfo;
        private string _anBiaoVersion;
        private string _isWithOutCnt;

        #region 属性
        public string AnBiaoInfo
        {
            get { return _anBiaoInfo; }
            set { _anBiaoInfo = value; }
        }
        public string AnBiaoVersion
        {
            get { return _anBiaoVersion; }
            set { _anBiaoVersion = value; }
        }
        /// <summary>
        /// Forwarded only when non-empty. It also decides whether an absent AnBiaoInfo makes Do
        /// fail.
        /// </summary>
        public string isWithOutCnt
        {
            get { return _isWithOutCnt; }
            set { _isWithOutCnt = value; }
        }

        #endregion

        public Service_DownQBToolAnBiao(Dictionary<string, object> arguments) : base(arguments) 
        {

        }
        protected override bool Do()
        {
            try
            {
                // A missing QB_UserID key throws and Do returns false. A null value is sent as an
                // empty string.
                Dictionary<string, string> inputParam = new Dictionary<string, string>()
                {
                    { "B_PackageName", "Alvorio.PingBiao.QingBiao"},
                    { "QB_UserID", Convert.ToString(_arguments["QB_UserID"])}
                };

                if (!(String.IsNullOrEmpty(isWithOutCnt)))
                {
                    inputParam.Add("isWithOutCnt", isWithOutCnt);
                }
                Dictionary<string, object> output = GetUserArea("BZB_WS", "GetPingBiaoQingBiaoToolAnBiaoFileAndInfo", inputParam);
                if (output.Count <= 0)
                {
                    _exceptionInfo = "下载评标清标工具安标失败";
                    return false;
                }
                // The package entry holds the tool (Base64) and the "Version" entry its version.
                if (output.ContainsKey("Alvorio.PingBiao.QingBiao"))
                {
                    // Without this key the property keeps any value it already held, so a stale
                    // value can satisfy the check below.
                    AnBiaoInfo = output["Alvorio.PingBiao.QingBiao"].ToString();
                }
                if (output.ContainsKey("Version"))
                {
                    AnBiaoVersion = output["Version"].ToString();
                }
                // Example: if isWithOutCnt is empty and the reply has no package entry while
                // AnBiaoInfo is still null, the result is false and _exceptionInfo stays unset. If
                // isWithOutCnt is "1", the same reply returns true.
                if (String.IsNullOrEmpty(isWithOutCnt) && String.IsNullOrEmpty(AnBiaoInfo))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Failures are kept only in _exceptionInfo and are not logged.
                this._exceptionInfo = ex.ToString();
                return false;
            }
        }
    }
}
