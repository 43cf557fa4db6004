using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.QB.QingBiaoService
{
    // BridgeInvokeHel 与 DownDllHelper 调用的服务（原只在 007 中有），按本部分服务的方式调用清标服务

    /// <summary>
    /// 下载电子标书检测工具（isWithOutCnt 有值时只取版本）
    /// </summary>
    public class Service_DownXSD : Service_Base
    {
        public Service_DownXSD(Dictionary<string, object> arguments) : base(arguments) { }

        public string XSDInfo { get; set; }
        public string XSDVersion { get; set; }
        public string isWithOutCnt { get; set; }

        protected override bool Do()
        {
            try
            {
                string info, version;
                bool ok = DownPackage(this, "GetXSDInfo", "Alvorio.XSDCheckCore", isWithOutCnt, out info, out version);
                XSDInfo = info;
                XSDVersion = version;
                return ok;
            }
            catch (Exception ex)
            {
                _exceptionInfo = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 按包名下载：应答中包名键为包内容(Base64)，Version 键为版本
        /// </summary>
        internal static bool DownPackage(Service_Base service, string methodName, string packageName, string isWithOutCnt, out string info, out string version)
        {
            Dictionary<string, string> inputParam = new Dictionary<string, string>() { { "B_PackageName", packageName } };
            if (!string.IsNullOrEmpty(isWithOutCnt))
            {
                inputParam.Add("isWithOutCnt", isWithOutCnt);
            }
            Dictionary<string, object> output = service.CallUserArea("BZB_WS", methodName, inputParam);
            info = output.ContainsKey(packageName) ? Convert.ToString(output[packageName]) : null;
            version = output.ContainsKey("Version") ? Convert.ToString(output["Version"]) : null;
            if (output.Count <= 0)
            {
                return false;
            }
            return !(string.IsNullOrEmpty(isWithOutCnt) && string.IsNullOrEmpty(info));
        }
    }

    /// <summary>
    /// 下载清标工具核心库（isWithOutCnt 有值时只取版本）
    /// </summary>
    public class Service_DownZTBCore : Service_Base
    {
        public Service_DownZTBCore(Dictionary<string, object> arguments) : base(arguments) { }

        public string ZTBCoreInfo { get; set; }
        public string ZTBCoreVersion { get; set; }
        public string isWithOutCnt { get; set; }

        protected override bool Do()
        {
            try
            {
                string info, version;
                bool ok = Service_DownXSD.DownPackage(this, "GetZTBCoreInfo", "Alvorio.ZTB.Core", isWithOutCnt, out info, out version);
                ZTBCoreInfo = info;
                ZTBCoreVersion = version;
                return ok;
            }
            catch (Exception ex)
            {
                _exceptionInfo = ex.ToString();
                return false;
            }
        }
    }

    /// <summary>
    /// 服务器当前时间戳
    /// </summary>
    public class Service_GetCurrentTimeStamp : Service_Base
    {
        public Service_GetCurrentTimeStamp(Dictionary<string, object> arguments) : base(arguments) { }

        public string TimeStamp { get; private set; }

        protected override bool Do()
        {
            try
            {
                Dictionary<string, object> output = GetUserArea("BZB_WS", "GetCurrentTimeStamp", new Dictionary<string, string>());
                if (output.ContainsKey("TimeStamp") && !string.IsNullOrEmpty(Convert.ToString(output["TimeStamp"])))
                {
                    TimeStamp = Convert.ToString(output["TimeStamp"]);
                    return true;
                }
                _exceptionInfo = "返回数据为空";
                return false;
            }
            catch (Exception ex)
            {
                _exceptionInfo = ex.ToString();
                return false;
            }
        }
    }

    /// <summary>
    /// 记录使用情况（清标、投标预算、暗标），参数原样上传
    /// </summary>
    public class Service_UseQingBiao : Service_Base
    {
        private readonly string _methodName;

        public Service_UseQingBiao(Dictionary<string, object> arguments) : this(arguments, "SP_UseQingBiao") { }

        protected Service_UseQingBiao(Dictionary<string, object> arguments, string methodName) : base(arguments)
        {
            _methodName = methodName;
        }

        protected override bool Do()
        {
            try
            {
                Dictionary<string, string> dbNamedParams = _arguments.ToDictionary(k => k.Key, v => Convert.ToString(v.Value));
                return CallUserArea("0014", _methodName, dbNamedParams).Count > 0;
            }
            catch (Exception ex)
            {
                _exceptionInfo = ex.ToString();
                return false;
            }
        }
    }

    public class Service_UseQBForTBYS : Service_UseQingBiao
    {
        public Service_UseQBForTBYS(Dictionary<string, object> arguments) : base(arguments, "SP_UseQBForTBYS") { }
    }

    public class Service_UseAnBiao : Service_UseQingBiao
    {
        public Service_UseAnBiao(Dictionary<string, object> arguments) : base(arguments, "SP_UseAnBiao") { }
    }
}
